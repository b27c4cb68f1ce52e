/*
 * Finds plugin controls with MEF: a DirectoryCatalog over the given folder feeds a
 * CompositionContainer. Both methods ask it for IPlugin exports under the contract name
 * "PluginForSambaIn", with IPluginMetaData as the metadata view. GetAllPlugins returns only the
 * metadata. LoadPlugin finds an export by name and returns its value as a UserControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Common;
using System.Windows.Controls;

namespace SambaIn
{
    public class PluginFactory {

        private string pluginPath;
        private DirectoryCatalog catalog;
        private CompositionContainer container;

        public PluginFactory(string pluginPath) {
            try {
                this.pluginPath = pluginPath;
                catalog = new DirectoryCatalog(pluginPath);
                container = new CompositionContainer(catalog);
            }
            catch(DirectoryNotFoundException ex) {
                throw ex;
            }
            catch(Exception ex) {
                throw ex;
            }
        }

        public List<IPluginMetaData> GetAllPlugins() {

            List<IPluginMetaData> metaData = new List<IPluginMetaData>();

            // These exports are lazy: a plugin instance is created only when its Value is read, so
            // listing metadata builds no controls.
            var plugins = container.GetExports(
            typeof(IPlugin),
            typeof(IPluginMetaData),
            "PluginForSambaIn");

            foreach(var p in plugins) {

                if(p.Metadata is IPluginMetaData)
                metaData.Add((IPluginMetaData)p.Metadata);
            }

            return metaData;
        }

        public UserControl LoadPlugin(string name) {

            var plugins = container.GetExports(
            typeof(IPlugin),
            typeof(IPluginMetaData),
            "PluginForSambaIn");

            foreach(var p in plugins) {
            
                var pluginMetaInformation = p.Metadata as IPluginMetaData;
                // The first export whose Name matches exactly wins; if none matches, the method
                // returns null.
                if(pluginMetaInformation.Name ==name) {
                    return (UserControl)p.Value;

                }
     
            }

            return

            null;

        }
    }
}
