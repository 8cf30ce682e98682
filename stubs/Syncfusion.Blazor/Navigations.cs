// Stand-in for Syncfusion.Blazor.Navigations: the toolbar click that BlazorApp1's page handles.
namespace Syncfusion.Blazor.Navigations;

public class ItemModel
{
    public string? Text { get; set; }
}

public class ClickEventArgs
{
    public ItemModel Item { get; set; } = new();
}
