// Stand-in for Syncfusion.Blazor.Popups: the column menu popup, opened through Radzen's context menu.
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Syncfusion.Blazor.Grids;

namespace Syncfusion.Blazor.Popups;

internal static class ColumnMenuPopup
{
    // The page handles none of its items, so choosing one only closes the menu.
    public static void Open(ContextMenuService service, MouseEventArgs args, IEnumerable<ContextMenuItemModel> items) =>
        service.Open(args, items.Select(i => new ContextMenuItem { Text = i.Text, Value = i.Id }).ToList(), _ => service.Close());
}
