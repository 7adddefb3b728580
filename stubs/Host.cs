// Stand-in for the CAD host's API, only what the add-in, the example and the tests call.
// Execute does what a click does; a body's facets are triangles, in meters.
using System;
using System.Collections.Generic;

namespace SpaceClaim.Api.V4.Extensibility
{
    public class AddInBase
    {
    }

    public interface IExtensibility
    {
        bool Connect();
        void Disconnect();
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI();
    }

    public interface ICommandExtensibility
    {
        void Initialize();
    }
}

namespace SpaceClaim.Api.V4
{
    public class Command
    {
        static Dictionary<string, Command> commands = new Dictionary<string, Command>();
        public string Text, Hint;
        public bool Journal, IsEnabled;
        public System.Drawing.Image Image;
        public event EventHandler<EventArgs> Updating, Executing;

        public static Command Create(string name)
        {
            return commands[name] = new Command();
        }

        public static Command GetCommand(string name)
        {
            return commands[name];
        }

        public void Execute()
        {
            Updating(this, EventArgs.Empty);
            if (IsEnabled)
                Executing(this, EventArgs.Empty);
        }
    }

    public class Window
    {
        public static Window ActiveWindow;
        public Document Document = new Document();
    }

    public class Document
    {
        public Part MainPart = new Part();
    }

    public class Part
    {
        public List<DesignBody> Bodies = new List<DesignBody>();
    }

    public class DesignBody
    {
        public List<Point[]> Facets = new List<Point[]>();
    }

    public class Point
    {
        public double X, Y, Z;
    }
}
