///////////////////////////////////////////////////////////////////////
// Disposing.cs - Demonstrate disposing an IDisposable               //
///////////////////////////////////////////////////////////////////////

using System;
using System.IO;          // buffered IO including File

namespace DisposingDemo
{
  class Disposing
  {
    static void Main(string[] args)
    {
      // demonstrate how to set-up a using block that
      // dispose of opened file to avoid a locked file

      string filePath = "..\\..\\Disposing.cs";

      FileInfo fi = new FileInfo(filePath);
      Console.Write("\n  about to open file: {0}", fi.Name);
      // Length throws FileNotFoundException when the relative path does not resolve from the
      // working directory.
      Console.Write("\n  its size is {0} bytes", fi.Length);
      Console.Write("\n  its last modified time is: {0}", fi.LastWriteTime);
      Console.Write("\n  its line numbered contents are:\n");

      // Nested usings dispose the reader first, then the stream, releasing the file lock.
      using(Stream source = File.Open(filePath, FileMode.Open))
      {
        using(StreamReader reader = new StreamReader(source))
        {
          string line = null;
          // Numbering starts at 0 because i is printed before it is incremented.
          for(int i = 0; !reader.EndOfStream; )
          {
            // string.Format("{0,3}",i) just formats i to width of 3
              line = reader.ReadLine();
            Console.Write("\n  {0,3} {1}", i++, line);
          }
        }
      }
    }
  }
}
