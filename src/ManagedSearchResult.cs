/*
 * Wraps a native search-result pointer so it can travel through managed scripting code. GetResult
 * returns that pointer unchanged.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedSearchResult - used for passing between the shim and dotnet side
/// </summary>
internal class ManagedSearchResult : WindowsUI.Scripting.ISearchResult
{
	unsafe ISearchResult* m_pResult;

	public unsafe ManagedSearchResult(ISearchResult* result)
	{
		m_pResult = result;
	}

	public unsafe ISearchResult* GetResult()
	{
		return m_pResult;
	}
}
