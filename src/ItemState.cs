namespace ClientApp.Internals
{
    public enum ItemState
    {
        Normal
    }
}
