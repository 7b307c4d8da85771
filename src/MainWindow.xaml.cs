using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RestSharp;
using Newtonsoft.Json;
using System.Linq;


namespace Custom_Dialog
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static void writeToLog(string logMessage)
        {
            string GeneralLogFile = @"C:\ProgramData\DialogLog.txt";
            if (File.Exists(GeneralLogFile))
            {
                using (StreamWriter w = File.AppendText(GeneralLogFile))
                {
                    w.WriteLine(logMessage);
                }
            }
            else
            {
                using (StreamWriter w = File.CreateText(GeneralLogFile))
                {
                    w.WriteLine(logMessage);
                }
            }
        }
        // Connect to the Internet
        public string internetconnection()
        {
            try
            {
                Ping myPing = new Ping();
                String host = "google.com";
                byte[] buffer = new byte[32];
                int timeout = 1000;
                PingOptions pingOptions = new PingOptions();
                PingReply reply = myPing.Send(host, timeout, buffer, pingOptions);
                if (reply.Status == IPStatus.Success)
                {
                    return "connected";
                }
                else
                {
                    return "no Internet";
                }
            }
            catch (Exception)
            {
                return "error";
            }
        }
        string domain = "https://service.example";
        bool debugMode;
        string forDialog = @"C:\ProgramData\LLTemp\forDialog.txt";
        string UnixTimer = @"C:\ProgramData\LLTemp\UnixTimer.txt";
        string dbID = "";
        string Status = "";
        string message = "";
        string extensionResponse = "";
        string starttime = "";
        string extensionAutoAllowed = "";
        string breakDuration = "";
        long time = 100;
        private DispatcherTimer Timer;
        public MainWindow()
        {
            if (debugMode)
            {
                writeToLog("start of code ");
            }

            string fileLanguage = @"C:\Program Files\Limit Launcher\language.txt";

            if (debugMode)
            {
                writeToLog(fileLanguage);
            }

            if (File.Exists(fileLanguage))
            {
                string language = File.ReadAllText(fileLanguage);
                language = new string(language.Where(c => !char.IsWhiteSpace(c)).ToArray());
                if (debugMode)
                {
                    writeToLog(language);
                }


                if (language == "en-US")
                {
                    Lang.LocalizedStrings.Instance.SetCulture("en-US");
                }
                else if (language == "de-DE")
                {
                    Lang.LocalizedStrings.Instance.SetCulture("de-DE");
                }
                else if (language == "zh-TW")
                {
                    Lang.LocalizedStrings.Instance.SetCulture("zh-TW");
                }
                else
                {
                    Lang.LocalizedStrings.Instance.SetCulture("en-US");
                }
            }
            else
            {
                Lang.LocalizedStrings.Instance.SetCulture("en-US");
            }

            InitializeComponent();

            if (File.Exists(forDialog))
            {
                string[] show = File.ReadAllLines(forDialog);

                if (show[0] == "breaktime")
                {
                    BreakTimeStack.Visibility = Visibility.Visible;
                    ShutdownWarningStack.Visibility = Visibility.Hidden;
                    GamingWarningStack.Visibility = Visibility.Hidden;
                    KillTabsStack.Visibility = Visibility.Hidden;
                    ExtensionResponseStack.Visibility = Visibility.Hidden;
                    MonitorOffStack.Visibility = Visibility.Hidden;
                    breakDuration = show[1];
                    time = (long)Convert.ToDouble(breakDuration);
                    Timer = new DispatcherTimer();
                    Timer.Interval = new TimeSpan(0, 0, 1);
                    Timer.Tick += Timer_Tick;
                    Timer.Start();
                }

                if (show[0] == "screentime")
                {
                    if (debugMode)
                    {
                        writeToLog("screentime");
                    }
                    BreakTimeStack.Visibility = Visibility.Hidden;
                    ShutdownWarningStack.Visibility = Visibility.Visible;
                    GamingWarningStack.Visibility = Visibility.Hidden;
                    KillTabsStack.Visibility = Visibility.Hidden;
                    ExtensionResponseStack.Visibility = Visibility.Hidden;
                    MonitorOffStack.Visibility = Visibility.Hidden;
                }

                if (show[0] == "gameover")
                {
                    if (debugMode)
                    {
                        writeToLog("gameover");
                    }
                    BreakTimeStack.Visibility = Visibility.Hidden;
                    ShutdownWarningStack.Visibility = Visibility.Hidden;
                    GamingWarningStack.Visibility = Visibility.Visible;
                    KillTabsStack.Visibility = Visibility.Hidden;
                    ExtensionResponseStack.Visibility = Visibility.Hidden;
                    MonitorOffStack.Visibility = Visibility.Hidden;
                    dbID = show[1];
                    starttime = show[2];
                    extensionAutoAllowed = show[3];
                    if (debugMode)
                    {
                        writeToLog(dbID);
                    }
                    if (debugMode)
                    {
                        writeToLog(starttime);
                    }
                    if (debugMode)
                    {
                        writeToLog(extensionAutoAllowed);
                    }
                }
                if (show[0] == "killtabs")
                {
                    if (debugMode)
                    {
                        writeToLog("killed tabs");
                    }

                    BreakTimeStack.Visibility = Visibility.Hidden;
                    ShutdownWarningStack.Visibility = Visibility.Hidden;
                    GamingWarningStack.Visibility = Visibility.Hidden;
                    KillTabsStack.Visibility = Visibility.Visible;
                    ExtensionResponseStack.Visibility = Visibility.Hidden;
                    MonitorOffStack.Visibility = Visibility.Hidden;
                    message = show[1];
                    WarningMessage.Text = message + Lang.LocalizedStrings.Instance["messageKillTabs"];
                }
                if (show[0] == "monitoroff")
                {
                    if (debugMode)
                    {
                        writeToLog("Enjoy!");
                    }

                    BreakTimeStack.Visibility = Visibility.Hidden;
                    ShutdownWarningStack.Visibility = Visibility.Hidden;
                    GamingWarningStack.Visibility = Visibility.Hidden;
                    KillTabsStack.Visibility = Visibility.Hidden;
                    ExtensionResponseStack.Visibility = Visibility.Hidden;
                    MonitorOffStack.Visibility = Visibility.Visible;
                }


            }
            else
            {
                if (debugMode)
                {
                    writeToLog("something failed - kill self");
                }
                var processForKill = Process.GetCurrentProcess();
                processForKill.Kill();

            }

        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            time--;
            TimeSpan t = TimeSpan.FromSeconds(time);
            string answer = string.Format("{0:D2}:{1:D2}:{2:D2}",
                           t.Hours,
                           t.Minutes,
                           t.Seconds);
            breakDurationText.Text = Lang.LocalizedStrings.Instance["messageBreak"] + answer + ".";

            if (time == 0)
            {
                var processForKill = Process.GetCurrentProcess();
                processForKill.Kill();
            }

        }

        private void okay_click(object sender, RoutedEventArgs e)
        {
            if (debugMode)
            {
                writeToLog("okay pressed - close");
            }
            var processForKill = Process.GetCurrentProcess();
            processForKill.Kill();
        }



        //this code is in charge of requesting an extension
        private async void requestExtensionRedo(object sender, RoutedEventArgs e)
        {
            if (debugMode)
            {
                writeToLog("will this stupid button work now???");
            }
            if (debugMode)
            {
                writeToLog("sending extension request");
            }

            if (internetconnection() == "connected")
            {
                if (debugMode)
                {
                    writeToLog("internet connected");
                }
                string sparam1 = "{\"dbID\": \"" + dbID + "\", \"extensionRequestSet\": \"RQ\"}";

                var client = new RestClient(domain + "/wp-content/plugins/lldb/extensionRequest.php");
                client.Timeout = -1;
                client.UserAgent = "";
                var requestExtension = new RestRequest(Method.POST);
                requestExtension.AddHeader("Content-Type", "application/json");

                requestExtension.AddParameter("application/json", sparam1, ParameterType.RequestBody);


                IRestResponse response = client.Execute(requestExtension);

                var content = response.Content;

                if (debugMode)
                {
                    writeToLog(content);
                }
                //This will group the different bits from the string into easier managable pieces
                var statusResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<StatusInfo>(content);

                Status = statusResponse.status;

                if (debugMode)
                {
                    writeToLog(Status);
                }

                if (Status == "success")
                {
                    if (debugMode)
                    {
                        writeToLog("success");
                    }
                    buttonYes.Content = Lang.LocalizedStrings.Instance["messageSuccess"];

                    await Task.Delay(1500);

                    ShowInTaskbar = true;
                    WindowState = WindowState.Minimized;
                    ShowInTaskbar = false;

                    int timer = int.Parse(File.ReadAllText(UnixTimer));

                    while (timer <= (int.Parse(starttime)) + 80)
                    {
                        if (debugMode)
                        {
                            writeToLog("checking for response loop");
                        }

                        WindowState = WindowState.Minimized;
                        ShowInTaskbar = false;

                        string sparam = "{\"dbID\": \"" + dbID + "\", \"type\": \"extension\"}";

                        timer = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;

                        var client2 = new RestClient(domain + "/wp-content/plugins/lldb/extensionRequest.php");
                        client2.Timeout = -1;
                        client2.UserAgent = "";
                        var request2 = new RestRequest(Method.POST);
                        request2.AddHeader("Content-Type", "application/json");

                        request2.AddParameter("application/json", sparam, ParameterType.RequestBody);


                        IRestResponse response2 = client2.Execute(request2);

                        var content2 = response2.Content;

                        content2 = content2.Replace("[", "").Replace("]", "");

                        if (debugMode)
                        {
                            writeToLog(content2);
                        }

                        var statusResponse2 = Newtonsoft.Json.JsonConvert.DeserializeObject<StatusInfo>(content2);

                        Status = statusResponse2.status;

                        WindowState = WindowState.Minimized;
                        ShowInTaskbar = false;

                        if (Status == "success")
                        {

                            if (debugMode)
                            {
                                writeToLog("successfully got response from server");
                            }
                            extensionResponse = statusResponse2.data.extension_request;


                            if (extensionResponse == "AL")
                            {
                                if (debugMode)
                                {
                                    writeToLog("extension allowed");
                                }
                                
                                ExtensionResponseStack.Visibility = Visibility.Visible;
                                BreakTimeStack.Visibility = Visibility.Hidden;
                                ShutdownWarningStack.Visibility = Visibility.Hidden;
                                GamingWarningStack.Visibility = Visibility.Hidden;
                                KillTabsStack.Visibility = Visibility.Hidden;

                                titleResponse.Text = Lang.LocalizedStrings.Instance["titleAllowed"];
                                responseMessage.Text = Lang.LocalizedStrings.Instance["messageAllowed"];


                                WindowState = WindowState.Normal;
                                break;

                            }
                            if (extensionResponse == "RE")
                            {
                                if (debugMode)
                                {
                                    writeToLog("extension denied");
                                }
                                
                                ExtensionResponseStack.Visibility = Visibility.Visible;
                                BreakTimeStack.Visibility = Visibility.Hidden;
                                ShutdownWarningStack.Visibility = Visibility.Hidden;
                                GamingWarningStack.Visibility = Visibility.Hidden;
                                KillTabsStack.Visibility = Visibility.Hidden;

                                titleResponse.Text = Lang.LocalizedStrings.Instance["titleDenied"];
                                responseMessage.Text = Lang.LocalizedStrings.Instance["messageDenied"];

                                WindowState = WindowState.Normal;
                                break;
                            }
                            if (extensionResponse == "RQ")
                            {
                                if (debugMode)
                                {
                                    writeToLog("extension ignored");
                                }
                                WindowState = WindowState.Minimized;
                                ShowInTaskbar = false;
                                Thread.Sleep(10000);
                            }
                        }

                    }

                    if (extensionResponse == "RQ")
                    {
                        if (extensionAutoAllowed == "1")
                        {
                            if (debugMode)
                            {
                                writeToLog("extension allowed");
                            }
                            ExtensionResponseStack.Visibility = Visibility.Visible;
                            BreakTimeStack.Visibility = Visibility.Hidden;
                            ShutdownWarningStack.Visibility = Visibility.Hidden;
                            GamingWarningStack.Visibility = Visibility.Hidden;
                            KillTabsStack.Visibility = Visibility.Hidden;

                            titleResponse.Text = Lang.LocalizedStrings.Instance["titleAllowed"];
                            responseMessage.Text = Lang.LocalizedStrings.Instance["messageAllowed"];


                            WindowState = WindowState.Normal;
                        }
                        else
                        {
                            if (debugMode)
                            {
                                writeToLog("extension request timed out");
                            }
                            ExtensionResponseStack.Visibility = Visibility.Visible;
                            BreakTimeStack.Visibility = Visibility.Hidden;
                            ShutdownWarningStack.Visibility = Visibility.Hidden;
                            GamingWarningStack.Visibility = Visibility.Hidden;
                            KillTabsStack.Visibility = Visibility.Hidden;

                            titleResponse.Text = Lang.LocalizedStrings.Instance["titleDenied"];
                            responseMessage.Text = Lang.LocalizedStrings.Instance["messageIgnored"];

                            WindowState = WindowState.Normal;

                        }

                    }


                }
                else
                {

                    if (debugMode)
                    {
                        writeToLog("an error occurred");
                    }
                    string message = Lang.LocalizedStrings.Instance["messageError"];
                    string title = "Error";
                    MessageBox.Show(message, title,
                                  MessageBoxButton.OK);
                }
            }

            else
            {
                if (debugMode)
                {
                    writeToLog("no internet");
                }

                string message = Lang.LocalizedStrings.Instance["messageDialogInternetError"];
                string title = "Error";
                MessageBox.Show(message, title,
                              MessageBoxButton.OK);

            }
        }
        public class Data
        {
            public string extension_request { get; set; }
            public string login_request { get; set; }
        }

        public class StatusInfo
        {
            public string status { get; set; }
            public Data data { get; set; }
            public int errorCode { get; set; }
            public string errorMessage { get; set; }
        }
    }
}
