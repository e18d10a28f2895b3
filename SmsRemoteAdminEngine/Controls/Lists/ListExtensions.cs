using System;
using System.Windows.Forms;

using SmsRemoteAdminEngine.Core.Plugins;

namespace SmsRemoteAdminEngine.Controls.Lists
{
    /// <summary>
    /// Lists the loaded plug-ins that are extensions.
    /// </summary>
    public class ListExtensions : ListBox
    {
        public event EventHandler SelectedIndexChange;

        public ListExtensions()
        {
            // Items are filled once here, so plug-ins loaded after this control is created do not
            // appear.
            foreach (SmsRemoteAdminPlugin _plugin in Engine.PluginsCollector.Plugins)
            {
                if (_plugin.Extension != null)
                {
                    this.Items.Add(_plugin);
                }
            }
        }

        /// <summary>
        /// Hides the base property; null when nothing is selected. Code holding this as a plain
        /// ListBox gets the base property.
        /// </summary>
        public new SmsRemoteAdminPlugin SelectedItem
        {
            get { return base.SelectedItem as SmsRemoteAdminPlugin; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Subscribers run after the base handling, so the new selection is already in place.
            base.OnSelectedIndexChanged(e);
            if (SelectedIndexChange != null)
            {
                SelectedIndexChange(this, e);
            }
        }
    }
}
