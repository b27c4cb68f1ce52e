/*
 * Read-only MEF metadata view whose property names match the keys given in a plugin's
 * ExportMetadata attributes.
 */
namespace Common {
    public interface IPluginMetaData {
        string Name { get; }
        string LicenceKey { get; }
    }
}
