using System;

public static class FileSizeFormatter
{
    static readonly string[] suffixes = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
    public static string FormatSize(long bytes)
    {
        int counter = 0;
        decimal number = bytes;
        // Scales up once the rounded quotient reaches 1, so 600 bytes gives "0.6 KB", up to PB.
        while (Math.Round(number / 1024) >= 1 && counter < suffixes.Length - 1)
        {
            number /= 1024;
            counter++;
        }
        return string.Format("{0:n1} {1}", number, suffixes[counter]);
    }
}
