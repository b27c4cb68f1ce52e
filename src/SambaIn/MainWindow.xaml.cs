/*
 * Shows licensed plugin controls in one window, and exits at once if another process with the same
 * name is running. At startup it reads a connection string from an XML settings file and a user
 * name from the database. It then asks a licence web service about each plugin that PluginFactory
 * finds. Each licensed plugin gets a list item in listBox1 and a hidden control in canvas1 at the
 * same index, and list selection decides which control is visible.
 */
using System;
using Common;
using System.Windows;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Controls;
using System.Windows.Data;
using SambaIn.Properties;
using System.Windows.Input;

namespace SambaIn {
    public partial class MainWindow : Window {

        /// <summary>
        /// Wraps a delegate as an ICommand; CanExecute always returns true and CanExecuteChanged is
        /// never raised, so this command never disables a bound control.
        /// </summary>
        public class RelayCommand : ICommand {
            Action<object> action;
            public RelayCommand(Action<object> action) {
                this.action = action;
            }
            public bool CanExecute(object parameter) {
                return true;
            }
            public event EventHandler CanExecuteChanged;
            public void Execute(object parameter) {
                action(parameter);

            }
        }

        private PluginFactory _pluginFactory;
        private string sambausername;

        public MainWindow() {

            InitializeComponent();
            LoadPlugins();
            this.Closing += OnClosing;
        }

        private  void LoadPlugins() {
            // The current process is counted too, so more than one match means another copy is
            // already running, and this one exits with code 0.
            if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show("SambaIN still working...");
                System.Environment.Exit(0);
            } else
            {
                // Set before the try block, so these keys exist with default values even when
                // loading below fails.
                Application.Current.Properties["openedge_listen"] = "0";
                Application.Current.Properties["cayan_listen"] = "0";
                Application.Current.Properties["resta_timer"] = "0";
                Application.Current.Properties["connection_string"] = "";

                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(@"C:\ProgramData\SambaPOS\SambaPOS5\SambaSettings.txt");
                    System.Xml.XmlNode root = doc.DocumentElement;


                    // Reads the first child of the root's ConnectionString element; if the element
                    // is missing the next line throws, and the catch below reports it.
                    var subToggle = root.SelectSingleNode("ConnectionString");
                    System.Xml.XmlNode xnode = subToggle.ChildNodes[0];
                    string cstr = xnode.InnerText;
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(cstr);
                    string url = builder.InitialCatalog;
                    // When the stored string names no database, a Database key is appended; the
                    // new key only parses as separate when the stored text already ends in a
                    // semicolon.
                    if (url=="") cstr = cstr + "Database=SambaPOS5;";

                    Application.Current.Properties["connection_string"] = cstr;

                    SqlConnection conn = new SqlConnection(cstr);
                    conn.Open();
                    SqlCommand command = new SqlCommand("select Value from ProgramSettingValues where name='UserName'", conn);
                    command.CommandType = System.Data.CommandType.Text;


                    SqlDataReader rdr = command.ExecuteReader();
                    while (rdr.Read())
                    {
                        sambausername = rdr["Value"].ToString();
                    }
                    rdr.Close();


                    _pluginFactory = new PluginFactory(".");
                    Binding myBinding = new Binding();
                    myBinding.Source = _pluginFactory.GetAllPlugins();
                    var plugins = _pluginFactory.GetAllPlugins();

                    canvas1.Children.Clear();

                    // Counts licensed plugins only and gives the index of the next canvas child
                    // and list item, so both stay aligned even when unlicensed plugins are
                    // skipped.
                    int j = 0;
                    for (int i = 0; i < plugins.Count; i++)
                    {


                        // Each plugin is checked with its own licence key; a failed request or
                        // parse throws and ends the loop, and plugins added before it stay loaded.
                        url = "https://cpapi.sambapos.com/customer-licenses?license_email=" + System.Net.WebUtility.UrlEncode(sambausername) + "&license_key=" + plugins[i].LicenceKey;

                        var client = new System.Net.WebClient();
                        client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                        var jay = client.DownloadString(url);
                        string text = jay;
                        dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(text);

                        var count = data.count;
                        // A positive count in the JSON reply is treated as licensed, so
                        // {"count":0} skips the plugin and {"count":1} loads it.
                        if (count > 0)
                        {
                            listBox1.Items.Add(plugins[i].Name);

                            var plugin = _pluginFactory.LoadPlugin(plugins[i].Name);

                            canvas1.Children.Add(plugin);
                            // Every added control starts hidden, and SelectedIndex moves to the
                            // newest item each time; with three licensed plugins, child 2 is the
                            // one shown after the loop.
                            canvas1.Children[j].Visibility = Visibility.Hidden;
                            listBox1.SelectedIndex = j;

                            j++;
                        }
                    }


                    if (j > 0)
                        canvas1.Children[j-1].Visibility = Visibility.Visible;
           


            }

                catch (Exception ex)
                {
                    // Any failure from the settings file, the database, the licence service or
                    // plugin loading ends up here, and the window keeps whatever plugins were
                    // loaded so far.
                    MessageBox.Show("Main Loader Load Plugin Error: " + ex.Message.ToString());

                }
            }
        }

        void OnClosing(object sender, CancelEventArgs cancelEventArgs) {
            MessageBoxResult result = MessageBox.Show(this, "Are you sure ?", "SambaIN", MessageBoxButton.YesNo);
            if(result != MessageBoxResult.Yes) {    //Not sure?  Do not allow closing.
                cancelEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Measures each canvas child against the full available size, then returns the window's
        /// existing DesiredSize rather than a size taken from the children.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            foreach(UIElement child in canvas1.Children) {
                child.Measure(availableSize);
            }
            return DesiredSize;
        }

        private void Button_Click(object sender, RoutedEventArgs e) {

            // Replaces all canvas content with the one plugin named by the button's
            // CommandParameter, so canvas1 holds a single child afterwards.
            canvas1.Children.Clear();
            {
                Button btn = sender as Button;
                var plugin = _pluginFactory.LoadPlugin(btn.CommandParameter.ToString());

                canvas1.Children.Add(plugin);
            }

        }

        private void canvas1_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            foreach (UserControl plugin in canvas1.Children)
            {
                plugin.Width = canvas1.RenderSize.Width;
                plugin.Height = canvas1.RenderSize.Height;
            }

        }

        public void Restore()
        {
            this.Show();
            this.WindowState = WindowState.Normal;
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Hides every child, then shows the selected one; SelectedIndex must be a valid canvas
            // index, which the aligned j counter in LoadPlugins keeps.
            for (int i = 0; i < canvas1.Children.Count; i++)
            {
                canvas1.Children[i].Visibility = Visibility.Hidden;

            }

            canvas1.Children[listBox1.SelectedIndex].Visibility = Visibility.Visible;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Application.Current.Properties["openedge_listen"] = "0";
            Application.Current.Properties["resta_timer"] = "0";
        }
    }
}
