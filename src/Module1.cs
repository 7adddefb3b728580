/*
 * Exports the active document to a SketchUp file and shows embedded help. The pointer helpers read
 * or write only the first four bytes of a handle, whatever its size.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NativeInterop;
using SpaceClaim.Api.V4;

internal static class Module1
{
    public unsafe static void CopyHandle(NativeHandle* target, NativeHandle* source)
    {
        *(int*)target = *(int*)source;
    }

    public unsafe static void ReleaseHandle(NativeHandle* target)
    {
        *(int*)target = 0;
    }

    public static void ExportSkp()
    {
        Window window = Window.ActiveWindow;
        // Without a window, no save dialog is shown and no file is written.
        if (window == null)
        {
            MessageBox.Show("There is no active document to export.", "Export");
            return;
        }
        SaveFileDialog dialog = new SaveFileDialog();
        dialog.Filter = "SketchUp files (*.skp)|*.skp";
        // On cancel, nothing is written.
        if (dialog.ShowDialog() != DialogResult.OK)
            return;

        // Meters to inches.
        SketchUp.Model model = new SketchUp.Model();
        // Each facet becomes one flat array of x, y, z per corner, in the corners' order; for
        // example, 0.1016 m gives 4 inches.
        foreach (DesignBody body in window.Document.MainPart.Bodies)
            foreach (Point[] facet in body.Facets)
                model.AddFace(facet.SelectMany(p => new double[] { p.X / 0.0254, p.Y / 0.0254, p.Z / 0.0254 }).ToArray());
        // Faces are saved only after all bodies are read. If there are no bodies, an empty model
        // is still saved.
        model.Save(dialog.FileName);
    }

    public static void ShowHelp()
    {
        // If no resource is named exactly Help.txt, the stream is null and the StreamReader
        // constructor throws.
        using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Help.txt")))
        {
            MessageBox.Show(sr.ReadToEnd(), "Help");
        }
    }
}
