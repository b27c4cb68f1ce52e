/*
 * Exports this WPF user control to MEF as an IPlugin with Name and LicenceKey metadata;
 * constructing it runs two calls.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Common;
using Plugin;

namespace Plugins {
	/// <summary>
	/// An importer must request this contract name together with the IPlugin type to receive this
	/// export.
	/// </summary>
	[Export("PluginForSambaIn", typeof(IPlugin))]
	[ExportMetadata("Name", "OnlineOrder")]
	[ExportMetadata("LicenceKey", "")]
	public class OnlineOrder : UserControl, IPlugin {
		/// <summary>
		/// Both calls run inside the constructor, so they happen each time MEF creates the export.
		/// </summary>
		public OnlineOrder() {
			new db_controls().dbuygunmu();
			new tpop().Show();
		}
	}
}
