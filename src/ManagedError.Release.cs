/*
 * The release path of ManagedError: ReleaseNativeError hands the native error back to the native
 * side once and forgets it, so a later Dispose or the finalizer releases nothing more.
 */

internal partial class ManagedError
{
	~ManagedError()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeError()
	{
		IError* pError = m_pError;
		if (pError != null)
		{
			m_pError = null;
			Module1.ReleaseError(pError);
		}
	}
}
