// Stand-in for the framework's shell: creates the clinic module, registers it and shows its pages.
using Clinic.Host.Components;
using Clinic.PWA.Module;
using Framework.Common;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
var module = new MainModule();
module.RegisterServices(builder.Services);
module.AddModuleCommands();
builder.Services.AddSingleton(module);
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
HttpRequestManager.BaseAddress = builder.Configuration["ClinicApi"];

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode().AddAdditionalAssemblies(typeof(MainModule).Assembly);
app.Run();
