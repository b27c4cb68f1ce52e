/*
 * Declares an application class whose InitApplication method does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace WPFMEF {
    public class App : Application
    {
        private void InitApplication() {
           
        }
    }
}
