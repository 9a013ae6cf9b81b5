/*
 * Stands in for the host's WPF UI library (WindowsUI): the WindowsUI.Scripting namespace. It holds
 * the scripting interfaces the binding's wrappers implement (empty where the binding's members
 * only hand back native pointers, which no managed UI interface can carry) and the two workspace
 * windows the binding keeps in GCHandle cells, as plain classes.
 */
using System;

namespace WindowsUI.Scripting
{
    public interface ICalcModel
    {
    }

    public interface IScriptNode
    {
    }

    public interface IScriptView
    {
    }

    public interface IScriptStepParameter
    {
    }

    public interface IScriptStep
    {
    }

    public interface IScript
    {
    }

    public interface ISearchResult
    {
    }

    public interface ITextRun
    {
    }

    public interface IWindow
    {
    }

    public interface IScripting
    {
        bool ValidatePin(int pin);
    }

    public interface IEditWorkspaceManagedModel
    {
        void ClosingWindow(IntPtr hwnd, IntPtr hwndToFocus);
    }

    public class EditWorkspace
    {
    }

    public class DebugWorkspace
    {
    }
}
