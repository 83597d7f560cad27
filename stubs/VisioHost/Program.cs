// Stand-in for the Visio host program: it does Visio's part for the add-in and no more. It is not
// Visio. It connects the add-in at start-up, shows a window with a button for each command bar
// button the add-in added, and when that window closes it disconnects the add-in, writes the
// listing of every open document to standard output and quits.
using System;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;

using Visio = Microsoft.Office.Interop.Visio;

namespace VisioHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Visio.Application app = new Visio.Application();
            GW_VisioAddin.Connect addIn = new GW_VisioAddin.Connect();
            Array custom = new object[0];
            addIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
            addIn.OnStartupComplete(ref custom);

            Form window = new Form();
            window.Text = "Visio";
            window.AutoSize = true;
            window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            window.Controls.Add(panel);
            foreach (CommandBar bar in app.CommandBars)
            {
                if (!bar.Visible) continue;
                foreach (CommandBarButton commandBarButton in bar.Controls)
                {
                    Button button = new Button();
                    button.Text = commandBarButton.Caption;
                    button.AutoSize = true;
                    button.Click += (sender, e) =>
                    {
                        commandBarButton.Execute();
                        // Under Mono a dialog ended by Hide() leaves the other windows disabled,
                        // and a disabled window cannot be closed; Visio's window stays usable.
                        window.Enabled = true;
                    };
                    panel.Controls.Add(button);
                }
            }
            Application.Run(window);

            addIn.OnBeginShutdown(ref custom);
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            foreach (Visio.Document doc in app.Documents)
            {
                Console.Out.Write(doc.Listing());
            }
            Console.Out.Flush();
            app.Quit();
        }
    }
}
