using System;
using System.IO;

/// <summary>
/// A temporary folder of .fl scripts, deleted on dispose.
/// </summary>
sealed class Scripts : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "fl" + Guid.NewGuid().ToString("N"));

    public Scripts(params string[] namesAndSources)
    {
        for (int i = 0; i < namesAndSources.Length; i += 2)
        {
            var file = Path.Combine(Folder, namesAndSources[i] + ".fl");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, namesAndSources[i + 1]);
        }
    }

    public string this[string name] => Path.Combine(Folder, name + ".fl");

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}
