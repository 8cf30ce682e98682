/*
 * Builds 7,000 synthetic stock rows when the page initializes, sorts them by date and exposes them
 * through BaseStockData for the page's Syncfusion grid. ToolbarClicked drives that grid through
 * BaseGridRef. Each toolbar action first clears filtering and resets the grid's persisted state,
 * then optionally applies one of two four-level groupings. BaseGridRef is dereferenced without a
 * null check, so the grid reference must be assigned before any toolbar click arrives.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Grids;
using Syncfusion.Blazor.Navigations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace BlazorApp1.Pages
{
    public partial class Index : ComponentBase
    {
        /// <summary>
        /// Starts as an empty list so the grid has a non-null source before initialization
        /// finishes. OnInitializedAsync then replaces the whole list rather than adding to it.
        /// </summary>
        public List<StockGrid> BaseStockData { get; set; } = new List<StockGrid>();
        private SfGrid<StockGrid>? BaseGridRef;

        /// <summary>
        /// Nothing in this method is awaited, so it completes synchronously. StateHasChanged queues
        /// a re-render with the newly assigned rows.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // The generator already produces dates that increase with x, because each row reads
            // DateTime.Now again and adds x days. OrderBy is stable, so this sort keeps that
            // sequence.
            BaseStockData = GetData(7000).OrderBy(x => x.Date).ToList();
            StateHasChanged();
        }

        /// <summary>
        /// Row x runs from 1 to totalRecords. Its Date is now plus x days, and Week is the ISO week
        /// of that date. Every decimal field is x times a fixed factor, so row 2 has StartStockKg
        /// 41.0. A totalRecords of 0 yields an empty list, and a negative count makes
        /// Enumerable.Range throw.
        /// </summary>
        private List<StockGrid> GetData(int totalRecords)
        {
            return Enumerable.Range(1, totalRecords)
            .Select(x => new StockGrid
            {
                Id = Guid.NewGuid().ToString(),
                Week = ISOWeek.GetWeekOfYear(DateTime.Now.AddDays(x)),
                Date = DateTime.Now.AddDays(x),

                ItemName = "Sample Item",

                ItemId = x,

                ArticleGroup = "Sample Group",

                Packed = true,

                Promotion = "Sample Promotion",

                RelationCustomerGroupId = (x % 2 != 0 ? null : x),
                RelationCustomerGroupName = "Sample Customer Group",

                CountryOfOrigin = "Sample Country",

                CultivationId = (x % 3 != 0 ? null : x),
                CultivationName = "Sample Cultivation",

                LocationId = (x % 4 != 0 ? null : x),
                LocationName = "Sample Location",

                VineLoose = "Sample Vine Loose",

                IsMix = (x % 5 == 0),

                RelationId = (x % 6 != 0 ? null : x),
                RelationName = "Sample Relation",

                AgeOldestBatchInDays = x * 10,

                StartStockKg = x * 20.5m,
                StartStockAmount = x * 200.5m,

                DemandKg = x * 15.7m,
                DemandAmount = x * 150.7m,

                StockAfterDemandKg = x * 30.2m,
                StockAfterDemandAmount = x * 302.2m,

                SupplyKg = x * 25.9m,
                SupplyAmount = x * 259.9m,

                EndStockKg = x * 18.3m,
                EndStockAmount = x * 183.3m,

                SupplyForeCastKg = x * 12.8m,
                SupplyForeCastAmount = x * 128.8m,

                DemandForeCastKg = x * 17.4m,
                DemandForeCastAmount = x * 174.4m,

                OriginalDemandKg = x * 21.6m,
                OriginalDemandAmount = x * 216.6m,

                LooseKg = x * 9.2m,
                WasteKg = x * 8.7m,
                BatchReceivedTodayKg = x * 13.1m,
                CorrectedForecastKg = x * 22.3m,
                ReservedKg = x * 7.4m,
                PurchaseOrderExpectedKg = x * 28.9m,
                TransferOrderExpectedKg = x * 23.6m,
                TransferOrderToShipKg = x * 14.5m,
                ProductionOrderForecastKg = x * 19.8m,

                ReservedAmount = x * 74.9m,
                PurchaseOrderExpectedAmount = x * 289.1m,
                TransferOrderExpectedAmount = x * 236.6m,
                TransferOrderToShipAmount = x * 145.5m,
                ProductionOrderForecastAmount = x * 198.7m


            }).ToList();
        }
        /// <summary>
        /// Matches on the clicked item's Text. Any text other than the three cases falls through
        /// and does nothing.
        /// </summary>
        private async Task ToolbarClicked(ClickEventArgs arg)
        {
            switch (arg.Item.Text)
            {
                // Filtering and persisted state are reset before grouping so the new levels are
                // applied from a clean grid. The order of the GroupColumnAsync calls gives the
                // nesting order, here Date, then Week, ItemName and ArticleGroup.
                case "group1":
                    await BaseGridRef.ClearFilteringAsync();
                    await BaseGridRef.ResetPersistDataAsync();
                    await BaseGridRef.GroupColumnAsync("Date");
                    await BaseGridRef.GroupColumnAsync("Week");
                    await BaseGridRef.GroupColumnAsync("ItemName");
                    await BaseGridRef.GroupColumnAsync("ArticleGroup");
                    break;
                // Uses the same four columns as group1 but in a different nesting order, with
                // ArticleGroup outermost and Date innermost.
                case "group2":
                    await BaseGridRef.ClearFilteringAsync();
                    await BaseGridRef.ResetPersistDataAsync();
                    await BaseGridRef.GroupColumnAsync("ArticleGroup");
                    await BaseGridRef.GroupColumnAsync("Week");
                    await BaseGridRef.GroupColumnAsync("ItemName");
                    await BaseGridRef.GroupColumnAsync("Date");

                    break;
                // Only clears filtering and resets persisted state, without applying any grouping
                // of its own.
                case "clear":
                    await BaseGridRef.ClearFilteringAsync();
                    await BaseGridRef.ResetPersistDataAsync();
                    break;

            }


        }

        /// <summary>
        /// Grid row model. Date is required and init-only, so every object initializer must set it.
        /// Week is the only property with a public setter, so it can be changed after construction.
        /// </summary>
        public class StockGrid
        {
            public int Week { get; set; }
            public required DateTime Date { get; init; }
            public int ItemId { get; init; }
            public bool Packed { get; init; }
            /// <summary>
            /// These ids stay null unless the generator's divisibility test sets them.
            /// </summary>
            public int? RelationCustomerGroupId { get; init; }
            public int? CultivationId { get; init; }
            public int? LocationId { get; init; }
            public bool IsMix { get; init; }
            public int? RelationId { get; init; }
            public int AgeOldestBatchInDays { get; init; }

            /// <summary>
            /// Each Kg quantity from here through ProductionOrderForecastKg is a decimal, which
            /// keeps factors such as 20.5 exact when multiplied.
            /// </summary>
            public decimal StartStockKg { get; init; }
            public decimal DemandKg { get; init; }
            public decimal StockAfterDemandKg { get; init; }
            public decimal SupplyKg { get; init; }
            public decimal EndStockKg { get; init; }
            public decimal SupplyForeCastKg { get; init; }
            public decimal DemandForeCastKg { get; init; }
            public decimal OriginalDemandKg { get; init; }
            public decimal LooseKg { get; init; }
            public decimal WasteKg { get; init; }
            public decimal BatchReceivedTodayKg { get; init; }
            public decimal CorrectedForecastKg { get; init; }
            public decimal ReservedKg { get; init; }
            public decimal PurchaseOrderExpectedKg { get; init; }
            public decimal TransferOrderExpectedKg { get; init; }
            public decimal TransferOrderToShipKg { get; init; }
            public decimal ProductionOrderForecastKg { get; init; }

            /// <summary>
            /// Amount counterparts of the Kg fields. LooseKg, WasteKg, BatchReceivedTodayKg and
            /// CorrectedForecastKg have no Amount counterpart.
            /// </summary>
            public decimal StartStockAmount { get; init; }
            public decimal DemandAmount { get; init; }
            public decimal StockAfterDemandAmount { get; init; }
            public decimal SupplyAmount { get; init; }
            public decimal EndStockAmount { get; init; }
            public decimal SupplyForeCastAmount { get; init; }
            public decimal DemandForeCastAmount { get; init; }
            public decimal OriginalDemandAmount { get; init; }
            public decimal ReservedAmount { get; init; }
            public decimal PurchaseOrderExpectedAmount { get; init; }
            public decimal TransferOrderExpectedAmount { get; init; }
            public decimal TransferOrderToShipAmount { get; init; }
            public decimal ProductionOrderForecastAmount { get; init; }

            /// <summary>
            /// Every string property defaults to empty, so it is not null even when an initializer
            /// leaves it out.
            /// </summary>
            public string Id { get; init; } = string.Empty;
            public string ItemName { get; init; } = string.Empty;
            public string ArticleGroup { get; init; } = string.Empty;
            public string Promotion { get; init; } = string.Empty;
            public string RelationCustomerGroupName { get; init; } = string.Empty;
            public string CountryOfOrigin { get; init; } = string.Empty;
            public string CultivationName { get; init; } = string.Empty;
            public string LocationName { get; init; } = string.Empty;
            public string VineLoose { get; init; } = string.Empty;
            public string RelationName { get; init; } = string.Empty;
        }
    }
}
