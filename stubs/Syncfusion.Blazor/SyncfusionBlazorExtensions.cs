// Stand-in for Syncfusion.Blazor's service registration: registers what the Radzen components behind the stand-in need.
using Microsoft.Extensions.DependencyInjection;
using Radzen;

namespace Syncfusion.Blazor;

public static class SyncfusionBlazorExtensions
{
    public static IServiceCollection AddSyncfusionBlazor(this IServiceCollection services) => services.AddRadzenComponents();
}
