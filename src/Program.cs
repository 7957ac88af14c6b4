using Microsoft.Extensions.FileProviders;
using nsreportserver.Components;

var builder = WebApplication.CreateBuilder(args);
// Serves blazor.web.js from the build output outside Development too, as `dotnet run` starts it.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();

var app = builder.Build();

// Bootstrap, bootstrap-icons and Font Awesome, restored from npm by the build.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib"
});
app.UseAntiforgery();

app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode();

app.Run();
