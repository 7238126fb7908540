// Stand-in for the program's hidden-string tables, which are not part of this code. It decodes
// nothing and holds no plain text: each numbered entry comes back as its number between single
// quotes, e.g. '17802', which a path, label, separator, composite format or TimeSpan format keeps
// as literal text. SS.exestr() gives an empty string.
public static class EncryptDecrypt
{
    public static string DeString(uint id)
    {
        return "'" + id + "'";
    }
}

public static class MG
{
    public static string ConstStr(int id, int key)
    {
        return EncryptDecrypt.DeString((uint)id);
    }
}

public static class Workspace
{
    public static string FormatCode(uint id)
    {
        return EncryptDecrypt.DeString(id);
    }
}

public static class SS
{
    public static string exestr()
    {
        return "";
    }
}
