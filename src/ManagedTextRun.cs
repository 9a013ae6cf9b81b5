/*
 * Wraps a native text-run pointer for the managed ITextRun interface. GetRun returns that pointer
 * unchanged.
 */
using ClientUI_ButtonBar;
using Draco;

/// <summary> ManagedTextRun
///  Managed wrapper for native TextRun object
/// </summary>
internal class ManagedTextRun : WindowsUI.Scripting.ITextRun
{
	unsafe ITextRun* m_pRun;

	public unsafe ManagedTextRun(ITextRun* run)
	{
		m_pRun = run;
	}

	public unsafe ITextRun* GetRun()
	{
		return m_pRun;
	}
};
