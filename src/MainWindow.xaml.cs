using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace SyncR {
  /// <summary>
  /// Interaction logic for SyncBootstrapper.xaml
  /// </summary>
  public partial class MainWindow : Window{
    //files to download
    static string[] files = new string[] {
      "https://downloads.example/files/SyncR.exe"
    };

    public MainWindow() {
      InitializeComponent();
    }

    private void Grid_Loaded(object sender, RoutedEventArgs e) {
      String latestVersion;
      try {
        using (WebClient webClient = new WebClient())
        using (Stream stream = webClient.OpenRead("https://assets.example/syncrassets/master/version.txt"))
        using (StreamReader reader = new StreamReader(stream)) {
          // The whole response, including any trailing newline, is kept and used only in the
          // message below.
          latestVersion = reader.ReadToEnd();
        }
      } catch (WebException ex) {
        System.Windows.MessageBox.Show(ex.Message, "Bootstrapper", MessageBoxButton.OK, MessageBoxImage.Error);
        // Stopping here means nothing is downloaded when the version check fails.
        return;
      }
      System.Windows.MessageBox.Show("Updating Sync'R");
      //checking if there is an update folder; if not, we create one
      if (Directory.Exists(Environment.CurrentDirectory + @"/update") == false) {

        Directory.CreateDirectory(Environment.CurrentDirectory + @"/update");
      }

      //download the files (each file in underneath the other
      foreach (string file in files) {
        //cutting off the file name that we can identify it and give it the right name
        string fileName = file.Substring(file.LastIndexOf("/") + 1);

        try {
          // The file keeps the URL's last path segment as its name, e.g. ".../files/SyncR.exe"
          // becomes "update/SyncR.exe", replacing any earlier copy.
          new WebClient().DownloadFile(new Uri(file), Environment.CurrentDirectory + @"/update/" + fileName);
        } catch (WebException ex) {
          System.Windows.MessageBox.Show(ex.Message, "Bootstrapper", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        if (System.Windows.MessageBox.Show("Sync'R Updated to Version " + latestVersion, "Bootstrapper", MessageBoxButton.OK, MessageBoxImage.Asterisk) == System.Windows.MessageBoxResult.OK) {
          System.Diagnostics.Process proc = new System.Diagnostics.Process();
          proc.StartInfo.FileName = Environment.CurrentDirectory + "\\update\\SyncR";
          proc.Start();
          // WaitForExit runs on the UI thread, so this window stays unresponsive until the started
          // process ends.
          proc.WaitForExit();
        }
      }
    }
    private void CloseExecutor_Click(object sender, RoutedEventArgs e) {
      Environment.Exit(0);
    }
  }
}
