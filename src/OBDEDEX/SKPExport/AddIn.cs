/*
 * Adds four commands (Export, Help, Register and About) to the SpaceClaim host and handles them.
 * Initialize creates each command by its string id, sets its text, hint and image, and attaches
 * its Updating and Executing handlers. GetCustomUI returns the embedded Ribbon.xml text as the
 * add-in's custom UI. Every Updating handler enables its command unconditionally. Export and Help
 * pass straight to Module1, Register sends a typed key to the licence server, and About shows the
 * assembly version.
 */
using System;
using System.IO;
using System.Reflection;
using SpaceClaim.Api.V4;
using SpaceClaim.Api.V4.Extensibility;

namespace OBDEDEX.SKPExport
{
    public partial class AddIn : AddInBase, IExtensibility, IRibbonExtensibility, ICommandExtensibility
    {
        /// <summary>
        /// Backing field for Resources: null until the first image lookup, then one manager shared
        /// by every instance because it is static.
        /// </summary>
        static System.Resources.ResourceManager resourceManager;

        public AddIn() : base()
        {
        }

        public virtual bool Connect()
        {
            // No setup happens here; all command creation is left to Initialize.
            return true;
        }

        public virtual void Disconnect()
        {
        }

        public virtual string GetCustomUI()
        {
            // If no resource named "Ribbon.xml" exists, GetManifestResourceStream returns null and
            // the StreamReader constructor throws ArgumentNullException; the using block disposes
            // the reader and its stream after the text is read.
            using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ribbon.xml")))
            {
                return sr.ReadToEnd();
            }
        }

        public virtual void Initialize()
        {
            // Each helper registers one independent command, so the order only sets the order of
            // creation.
            InitializeExport();
            InitializeHelp();
            InitializeRegister();
            InitializeAbout();
        }

        /// <summary>
        /// The sender is cast to Command, so this handler assumes it is raised by a command, not by
        /// another object.
        /// </summary>
        public void Export_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = true;
        }

        public void Export_Executing(object sender, EventArgs e)
        {
            Module1.ExportSkp();
        }

        public void Help_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = true;
        }

        public void Help_Executing(object sender, EventArgs e)
        {
            Module1.ShowHelp();
        }

        public void Register_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = true;
        }

        public void Register_Executing(object sender, EventArgs e)
        {
            // InputBox returns an empty string both when the user cancels and when nothing is
            // typed.
            string key = Microsoft.VisualBasic.Interaction.InputBox("Enter your registration key:", "Register", "");
            // An empty key skips the licence server call and shows no message, so cancelling is
            // silent.
            if (key.Length > 0)
                System.Windows.Forms.MessageBox.Show(Licensing.LicenceServer.Register(key) ? "Registered." : "The key was not accepted.", "Register");
        }

        public void About_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = true;
        }

        public void About_Executing(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Version " + Assembly.GetExecutingAssembly().GetName().Version, "About");
        }

        private void InitializeExport()
        {
            Command command = Command.Create("SKPExport.Export");
            command.Text = "Export";
            command.Hint = "Click to export a SketchUp SKP file";
            command.Journal = false;
            // GetObject returns null for an unknown resource name; casting null to Image succeeds,
            // leaving the command without an image.
            command.Image = (System.Drawing.Image)Resources.GetObject("Export");
            command.Updating += new System.EventHandler<System.EventArgs>(Export_Updating);
            command.Executing += new System.EventHandler<System.EventArgs>(Export_Executing);
        }

        private void InitializeHelp()
        {
            Command command = Command.Create("SKPExport.Help");
            command.Text = "Help";
            command.Hint = "Click to display the SKP Export for SpaceClaim help file";
            command.Journal = false;
            command.Image = (System.Drawing.Image)Resources.GetObject("Help");
            command.Updating += new System.EventHandler<System.EventArgs>(Help_Updating);
            command.Executing += new System.EventHandler<System.EventArgs>(Help_Executing);
        }

        private void InitializeRegister()
        {
            Command command = Command.Create("SKPExport.Register");
            command.Text = "Register";
            command.Hint = "Click to register your copy of SKP Export for SpaceClaim";
            command.Journal = false;
            command.Image = (System.Drawing.Image)Resources.GetObject("Register");
            command.Updating += new System.EventHandler<System.EventArgs>(Register_Updating);
            command.Executing += new System.EventHandler<System.EventArgs>(Register_Executing);
        }

        private void InitializeAbout()
        {
            Command command = Command.Create("SKPExport.About");
            command.Text = "About";
            command.Hint = "Click to display the SKP Export for SpaceClaim about box";
            command.Journal = false;
            command.Image = (System.Drawing.Image)Resources.GetObject("About");
            command.Updating += new System.EventHandler<System.EventArgs>(About_Updating);
            command.Executing += new System.EventHandler<System.EventArgs>(About_Executing);
        }

        static System.Resources.ResourceManager Resources
        {
            get
            {
                // Built on first access from the "SKPExport.Resources" base name in this assembly,
                // then reused for every later lookup.
                if (resourceManager == null)
                    resourceManager = new System.Resources.ResourceManager("SKPExport.Resources", System.Reflection.Assembly.GetExecutingAssembly());
                return resourceManager;
            }
        }
    }
}
