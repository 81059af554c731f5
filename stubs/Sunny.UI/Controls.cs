/*
 * Stand-in for the Sunny.UI control library, which no package registry here serves: each control
 * is its plain WinForms counterpart, and BaseConfig keeps one instance of a config in memory.
 */
namespace Sunny.UI
{
    using System.Windows.Forms;

    public class UIEditForm : Form { }
    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    public class BaseConfig<TConfig> where TConfig : BaseConfig<TConfig>, new()
    {
        private static TConfig current;

        /// <summary>The one instance of this config, made on first use.</summary>
        public static TConfig Current => current ?? (current = new TConfig());
    }
}
