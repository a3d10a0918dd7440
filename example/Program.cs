/*
 * Starts the example as an interactive-server Blazor app. One ExampleTokenManager instance serves
 * as SharedApplication.TokenManager and as a singleton under both ITokenManager and its own type.
 * PeopleModule joins MainApplication.Modules and registers its services before Build, because the
 * service collection is fixed once the app is built.
 */
using Example;
using Example.Components;
using Example.People;
using Framework.Presentation.PWA.Shared;
using Framework.Presentation.PWAComponents;
using FrameworkPresentation.Shared;
using FrameworkPresentation.Shared.Global;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var tokenManager = new ExampleTokenManager();
SharedApplication.TokenManager = tokenManager;
builder.Services.AddSingleton<ITokenManager>(tokenManager);
builder.Services.AddSingleton(tokenManager);
builder.Services.AddScoped<DownloadService>();
builder.Services.AddScoped<TranscriptService>();
builder.Services.AddScoped<ExampleJsInterop>();

var module = new PeopleModule();
MainApplication.Modules.Add(module);
module.RegisterServices(builder.Services);

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
