// Hosts MVC controllers and views, with static files served from node_modules.
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, WebRootPath = "node_modules" });
// A null policy keeps the PascalCase JSON names, such as Data and Total.
builder.Services.AddControllersWithViews().AddJsonOptions(o => o.JsonSerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
app.UseStaticFiles();
app.MapDefaultControllerRoute();
app.Run();
