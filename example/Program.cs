using Example.Components;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
// UseStaticWebAssets serves the files of referenced libraries in any environment; MapStaticAssets
// below serves build-time assets.
builder.WebHost.UseStaticWebAssets(); // serves the library's and the framework's files from a plain build, in every environment
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();
// Font Awesome, which the icons' "fas" classes need, from the npm package
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules/@fortawesome/fontawesome-free")),
    RequestPath = "/fontawesome"
});
// Must stay between Build and the component mapping, because Razor component endpoints require
// antiforgery middleware to be registered before them.
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
