using System.Windows.Forms;

/// <summary>
/// Base of the pages that MainContainer shows one at a time.
/// </summary>
public class PageBase : UserControl
{
}
