/*
 * Defines an empty marker interface that serves as the MEF export type for plugins.
 */
namespace Common {
    public interface IPlugin {
    }
}
