// Stand-in for the maker's template API and picture server, which cannot be had here. Not part
// of the program: it lists the .ospa packages in its Templets folder as the template list and
// serves them with the .png thumbnails of the same name.
// Start: dotnet run --project stubs/TempletServer -- --urls http://localhost:5080
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;

WebApplication app = WebApplication.Create(args);
string folder = Path.Combine(AppContext.BaseDirectory, "Templets");

// Built anew on each request, so packages added to the folder show up at once. The keys are
// TempletInfo's property names.
app.MapGet("/PictureAlbum/TempletList", () => Results.Json(
    Directory.GetFiles(folder, "*.ospa").OrderBy(file => file).Select(file => Path.GetFileNameWithoutExtension(file)).Select(name => new
    {
        Id = name,
        Name = name,
        SuoluetuUrl = "/Templets/" + name + ".png",
        EntityUrl = "/Templets/" + name + ".ospa"
    }),
    new JsonSerializerOptions()));

app.UseStaticFiles(new StaticFileOptions()
{
    FileProvider = new PhysicalFileProvider(folder),
    RequestPath = "/Templets",
    ServeUnknownFileTypes = true
});

app.Run();
