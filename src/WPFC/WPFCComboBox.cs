/*
 * A WPF ComboBox type that adds nothing beyond an empty constructor.
 */
using System;
using System.Windows.Controls;

namespace WPFC
{
    /*
     * WPFCComboBox
     */
    public class WPFCComboBox : ComboBox
    {
        public WPFCComboBox()
        {
        }
    }
}
