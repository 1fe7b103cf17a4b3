using System;
using System.IO;
using System.Runtime.CompilerServices;

// The repository's content folder, found above the test binaries or above this source file.
static class TestContent
{
    public static string Find([CallerFilePath] string sourceFile = "")
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(sourceFile) })
        {
            for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            {
                if (Directory.Exists(Path.Combine(dir, "content", "bundles")))
                {
                    return Path.Combine(dir, "content");
                }
            }
        }
        throw new DirectoryNotFoundException("content/bundles not found");
    }
}
