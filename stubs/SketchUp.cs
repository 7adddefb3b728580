// Stand-in for the SketchUp SDK, a native library not to be had here. It cannot write a real .skp:
// Save writes the faces as text, one face a line, each corner's x y z as given.
using System.Collections.Generic;
using System.IO;

namespace SketchUp
{
    public class Model
    {
        List<string> faces = new List<string>();

        public void AddFace(double[] corners)
        {
            faces.Add(string.Join(" ", corners));
        }

        public void Save(string path)
        {
            File.WriteAllLines(path, faces);
        }
    }
}
