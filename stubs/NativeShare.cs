// Stand-in for the NativeShare plug-in (the device's share sheet): it prints and remembers the file.
using System;

public class NativeShare
{
    /// <summary>Stand-in only: the file shared last.</summary>
    public static string sonDosya;
    string dosya;

    public NativeShare AddFile(string yol)
    {
        dosya = yol;
        return this;
    }

    public void Share()
    {
        sonDosya = dosya;
        Console.WriteLine("Share: " + dosya);
    }
}
