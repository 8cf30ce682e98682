/*
 * bUnit tests that render the Index page with the grid services, wait until its grouped rows
 * appear, then drive it through the rendered Radzen markup. They click toolbar buttons, tick
 * values in the checkbox filter popups and open a column menu. They check the group chips, the
 * pager summary, the group captions and the data rows that result. The tests expect the page's
 * data to hold 7000 rows and to show 80 rows per page when ungrouped, and they compute expected
 * sums and counts from the page instance's BaseStockData.
 */
using AngleSharp.Dom;
using Bunit;
using Syncfusion.Blazor;
using Xunit;
using Index = BlazorApp1.Pages.Index;

namespace BlazorApp1.Tests;

public class IndexTests : BunitContext
{
    public IndexTests()
    {
        // Loose mode makes JS interop calls that were not set up return default values instead of
        // throwing, so the Radzen components can render without a browser.
        JSInterop.Mode = JSRuntimeMode.Loose;
        // Every WaitForAssertion below keeps retrying for up to 20 seconds before the test fails.
        DefaultWaitTimeout = TimeSpan.FromSeconds(20);
        Services.AddSyncfusionBlazor();
    }

    IRenderedComponent<Index> RenderPage()
    {
        var cut = Render<Index>();
        // The page opens grouped, so the first render counts as done once at least one group row
        // exists; every test starts from this state.
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".rz-group-row")));
        return cut;
    }

    /// <summary>
    /// Joins the group header chips' texts in order, for example "Week,Datum". An empty string
    /// means the grid is not grouped.
    /// </summary>
    static string Groups(IRenderedComponent<Index> cut) =>
        string.Join(",", cut.FindAll(".rz-group-header-item").Select(e => e.TextContent.Trim()));

    static string Summary(IRenderedComponent<Index> cut) => cut.Find(".rz-pager-summary").TextContent;

    /// <summary>
    /// Single throws when no button, or more than one, has exactly this text, so each label must be
    /// unique on the page.
    /// </summary>
    static void Toolbar(IRenderedComponent<Index> cut, string text) =>
        cut.FindAll("button").Single(b => b.TextContent.Trim() == text).Click();

    /// <summary>
    /// Finds a column by the title attribute of its title element, not by its visible text.
    /// </summary>
    static IElement Header(IRenderedComponent<Index> cut, string title) =>
        cut.FindAll("th").Single(th => th.QuerySelector(".rz-column-title")?.GetAttribute("title") == title);

    /// <summary>
    /// The filter popup opens on mousedown rather than click. Item is looked up again on each call
    /// because a re-render can replace the elements. Submitting the popup's form applies the ticked
    /// value.
    /// </summary>
    static void TickFilter(IRenderedComponent<Index> cut, string title, string value)
    {
        Header(cut, title).QuerySelector(".rz-grid-filter-icon")!.MouseDown();
        IElement Item() => Header(cut, title).QuerySelectorAll("li").Single(li => li.GetAttribute("aria-label") == value);
        cut.WaitForAssertion(() => Item());
        Item().Click();
        Header(cut, title).QuerySelector("form")!.Submit();
    }

    [Fact]
    public void Opens_grouped_by_week_then_date_with_column_sums_in_collapsed_captions()
    {
        var cut = RenderPage();

        Assert.Equal("Week,Datum", Groups(cut));
        Assert.Equal(["Artikel", "Week", "Voorraad kg", "Verkoop kg", "Na Verkoop kg", "Verwacht Aanvoer kg", "Eind kg",
            "Locatie", "ArtikelGroep", "Teelt", "Relatie", "Datum", "Dagen oud"],
            cut.FindAll("th .rz-column-title").Select(t => t.GetAttribute("title")).OfType<string>());
        // Groups start collapsed, so no data rows are rendered yet.
        Assert.Empty(cut.FindAll("tr.rz-data-row"));
        // Only the first 80 rows form the first page, and the first group row covers those rows
        // that share the first row's week, so the expected caption sums are taken over that
        // subset.
        var page = cut.Instance.BaseStockData.Take(80).ToList();
        var week = page.Where(r => r.Week == page[0].Week).ToList();
        var captions = cut.Find(".rz-group-row").QuerySelectorAll(".e-groupcaption").Select(c => c.TextContent).ToList();
        // N0 rounds to whole numbers and adds group separators under the current culture; for
        // example, 12345.6 becomes 12,346 in an English culture.
        Assert.Contains($"Voorraad kg:{week.Sum(r => r.StartStockKg):N0}", captions);
        Assert.Contains($"Dagen oud:{week.Sum(r => r.AgeOldestBatchInDays):N0}", captions);
        Assert.Equal("", captions[0]);
    }

    [Theory]
    [InlineData("group1", "Datum,Week,Artikel,ArtikelGroep")]
    [InlineData("group2", "ArtikelGroep,Week,Artikel,Datum")]
    public void Group_presets_regroup_the_grid_with_collapsed_groups(string button, string groups)
    {
        var cut = RenderPage();

        Toolbar(cut, button);

        // Regrouping after a toolbar click finishes asynchronously, so the test waits for the new
        // chip order.
        cut.WaitForAssertion(() => Assert.Equal(groups, Groups(cut)));
        Assert.Empty(cut.FindAll("tr.rz-data-row"));
    }

    [Fact]
    public void Clear_removes_the_filters_and_the_grouping()
    {
        var cut = RenderPage();
        TickFilter(cut, "Week", "3");
        // Waits until the filter has cut the row count below the full 7000, so that clear is
        // tested from a filtered state.
        cut.WaitForAssertion(() => Assert.DoesNotContain("(7000 items)", Summary(cut)));

        Toolbar(cut, "clear");

        cut.WaitForAssertion(() => Assert.Contains("(7000 items)", Summary(cut)));
        Assert.Equal("", Groups(cut));
        // With no grouping and no filter, the first page shows 80 data rows.
        Assert.Equal(80, cut.FindAll("tr.rz-data-row").Count);
    }

    [Fact]
    public void Checkbox_filter_narrows_the_rows_and_the_column_menu_lists_the_page_items()
    {
        var cut = RenderPage();

        TickFilter(cut, "Week", "3");

        // The expected count of filtered rows comes from the page's own data, not from a fixed
        // number.
        var expected = cut.Instance.BaseStockData.Count(r => r.Week == 3);
        cut.WaitForAssertion(() => Assert.Contains($"({expected} items)", Summary(cut)));
        // Every group header left after filtering must begin with "Week: 3".
        Assert.All(cut.FindAll(".rz-group-row .rz-cell-data > span"), g => Assert.StartsWith("Week: 3", g.TextContent));

        // The column menu icon inside the Week header opens a context menu.
        Header(cut, "Week").QuerySelector(".e-columnmenu")!.Click();

        Assert.Equal(["Artikelprognose", "Bron details en geschiedenis", "Filter geselecteerde op artikel",
            "Ga naar Alternatieve stuklijst", "Ga naar Verkoop prognose"],
            cut.FindAll(".rz-navigation-item").Select(e => e.TextContent.Trim()));
    }
}
