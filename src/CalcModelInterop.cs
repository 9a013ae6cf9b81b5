/*
 * Stores a native calculation-model pointer for the managed ICalcModel interface.
 * mCompletionIndexOffset stays 0 after construction.
 */
using ClientUI_ButtonBar;
using Draco;
using WPFC;

/// <summary> CalcModelInterop - used for passing interop between the c++ types and the managed types
/// </summary>
internal class CalcModelInterop : WindowsUI.Scripting.ICalcModel
{
	unsafe ICalculationModel* m_pCalcMixedModel;
	int mCompletionIndexOffset;

	public unsafe CalcModelInterop(ICalculationModel* model)
	{
		m_pCalcMixedModel = model;
	}

};
