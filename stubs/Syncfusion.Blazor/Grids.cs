// Stand-in for Syncfusion.Blazor.Grids: only the members BlazorApp1's page uses. The settings components
// hand their values to the grid they sit in; SfGrid.razor hands the grid's work on to Radzen's DataGrid.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Navigations;

namespace Syncfusion.Blazor.Grids;

/// <summary>
/// Syncfusion's FilterType also has Menu, Excel and FilterBar, its SelectionType also Single, and
/// its AggregateType also Average, Min, Max and Count; these stubs keep only the values the page
/// uses.
/// </summary>
public enum FilterType { CheckBox }
public enum SelectionType { Multiple }
public enum AggregateType { Sum }

public class ContextMenuItemModel
{
    public string? Text { get; set; }
    public string? Target { get; set; }
    public string? Id { get; set; }
}

public class AggregateTemplateContext
{
    public string? Sum { get; init; }
}

/// <summary>What the settings components of a grid tell it, whatever its row type.</summary>
public abstract class GridBase : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    public List<GridColumn> Columns { get; } = new();
    internal Dictionary<string, GridAggregateColumn> Aggregates { get; } = new();
    internal FilterType? FilterType;
    internal SelectionType? SelectionType;
    internal string[] GroupColumns = [];
    internal bool LazyGroups;
    internal int PageSize = 12;
    internal EventCallback<ClickEventArgs> OnToolbarClick;
}

public abstract class GridChild : ComponentBase
{
    [CascadingParameter] internal GridBase Grid { get; set; } = default!;
    [Parameter] public RenderFragment? ChildContent { get; set; }
    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
}

public class GridColumns : GridChild { }
public class GridAggregates : GridChild { }
public class GridAggregate : GridChild { }
public class GridAggregateColumns : GridChild { }

public class GridColumn : GridChild
{
    [Parameter] public string Field { get; set; } = "";
    [Parameter] public string? HeaderText { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public bool IsPrimaryKey { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    protected override void OnInitialized() => Grid.Columns.Add(this);
}

public class GridAggregateColumn : GridChild
{
    [Parameter] public string Field { get; set; } = "";
    [Parameter] public AggregateType Type { get; set; }
    [Parameter] public string? Format { get; set; }
    [Parameter] public RenderFragment<object?>? GroupCaptionTemplate { get; set; }
    /// <summary>
    /// Aggregates are keyed by field, so a second aggregate on the same field replaces the first,
    /// whereas Syncfusion allows several aggregate rows on one field.
    /// </summary>
    protected override void OnParametersSet() => Grid.Aggregates[Field] = this;
}

public class GridEvents<TValue> : GridChild
{
    [Parameter] public EventCallback<ClickEventArgs> OnToolbarClick { get; set; }
    protected override void OnParametersSet() => Grid.OnToolbarClick = OnToolbarClick;
}

public class GridFilterSettings : GridChild
{
    [Parameter] public FilterType Type { get; set; }
    protected override void OnParametersSet() => Grid.FilterType = Type;
}

public class GridSelectionSettings : GridChild
{
    [Parameter] public SelectionType Type { get; set; }
    protected override void OnParametersSet() => Grid.SelectionType = Type;
}

public class GridGroupSettings : GridChild
{
    [Parameter] public string[] Columns { get; set; } = [];
    [Parameter] public bool EnableLazyLoading { get; set; }
    protected override void OnParametersSet() => (Grid.GroupColumns, Grid.LazyGroups) = (Columns, EnableLazyLoading);
}

public class GridPageSettings : GridChild
{
    [Parameter] public int PageSize { get; set; } = 12;
    protected override void OnParametersSet() => Grid.PageSize = PageSize;
}

/// <summary>Radzen's DataGrid offers no adding or deleting of its own, so there is nothing to switch off.</summary>
public class GridEditSettings : GridChild
{
    [Parameter] public bool AllowAdding { get; set; }
    [Parameter] public bool AllowDeleting { get; set; }
    [Parameter] public bool ShowConfirmDialog { get; set; }
}
