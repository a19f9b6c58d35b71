using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class DisposingTests
{
  // Starts the built exe under Mono from a folder two levels below dir.
  static (int code, string output, string error) Run(string dir)
  {
    // The path climbs four levels from the test output folder to reach the program's Debug build.
    var exe = Path.Combine(AppContext.BaseDirectory, "../../../../src/bin/Debug/Disposing.exe");
    var start = new ProcessStartInfo("mono", Path.GetFullPath(exe))
    {
      WorkingDirectory = Directory.CreateDirectory(Path.Combine(dir, "a", "b")).FullName,
      RedirectStandardOutput = true,
      RedirectStandardError = true,
      Environment = { ["MONO_IOMAP"] = "all" },
    };
    using var process = Process.Start(start)!;
    // Both streams are read to their end before WaitForExit, so ExitCode is only read after the
    // process has closed them.
    string output = process.StandardOutput.ReadToEnd(), error = process.StandardError.ReadToEnd();
    process.WaitForExit();
    return (process.ExitCode, output, error);
  }

  [Fact]
  public void PrintsFileNameSizeAndNumberedLines()
  {
    var dir = Directory.CreateTempSubdirectory().FullName;
    // The text is 13 bytes: five letters, newline, six letters, newline.
    File.WriteAllText(Path.Combine(dir, "Disposing.cs"), "first\nsecond\n");
    var (code, output, _) = Run(dir);
    Assert.Equal(0, code);
    Assert.Contains("about to open file: Disposing.cs", output);
    Assert.Contains("its size is 13 bytes", output);
    // Lines are numbered from zero and padded to five characters, and the output must end without
    // a trailing newline.
    Assert.EndsWith("\n    0 first\n    1 second", output);
  }

  [Fact]
  public void MissingFileThrowsFileNotFound()
  {
    // The fresh temp folder holds no Disposing.cs for the program to open.
    var (code, _, error) = Run(Directory.CreateTempSubdirectory().FullName);
    Assert.NotEqual(0, code);
    Assert.Contains("FileNotFoundException", error);
  }
}
