/*
 * Builds a small demo host for the add-in. It connects and initializes the add-in, then puts one
 * body with three triangular facets into the active window's main part. It parses the ribbon XML
 * that GetCustomUI returns and makes a WinForms button for each button element, which runs the
 * command named by its command attribute. The commands are looked up only after Initialize, and
 * the add-in is disconnected when the form closes.
 */
using System.Windows.Forms;
using System.Xml.Linq;
using OBDEDEX.SKPExport;
using SpaceClaim.Api.V4;

static class Program
{
    static void Main()
    {
        AddIn addIn = new AddIn();
        addIn.Connect();
        addIn.Initialize();
        // The three triangles share the origin and lie in the xy, yz and zx planes; 0.1 m exports
        // as 0.1 / 0.0254 ≈ 3.937 inches.
        Point o = new Point(), x = new Point { X = 0.1 }, y = new Point { Y = 0.1 }, z = new Point { Z = 0.1 };
        DesignBody body = new DesignBody();
        body.Facets.Add(new Point[] { o, x, y });
        body.Facets.Add(new Point[] { o, y, z });
        body.Facets.Add(new Point[] { o, z, x });
        Window.ActiveWindow = new Window();
        Window.ActiveWindow.Document.MainPart.Bodies.Add(body);

        Form form = new Form();
        FlowLayoutPanel ribbon = new FlowLayoutPanel();
        ribbon.Dock = DockStyle.Fill;
        form.Controls.Add(ribbon);
        foreach (XElement element in XDocument.Parse(addIn.GetCustomUI()).Descendants("button"))
        {
            Command command = Command.GetCommand((string)element.Attribute("command"));
            Button button = new Button();
            button.Text = command.Text;
            button.Image = command.Image;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.AutoSize = true;
            // The command variable is declared inside the loop body, so each button's handler runs
            // its own command.
            button.Click += delegate { command.Execute(); };
            ribbon.Controls.Add(button);
        }
        // The handler runs before Application.Run returns, while the form is closing.
        form.FormClosed += delegate { addIn.Disconnect(); };
        Application.Run(form);
    }
}
