// Stand-in for the app's web API (https://snap.photoapp.example/GALLANORSnap/api/): answers the status check and stores submissions, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace ElmeRo.Api
{
    public static class ApiServer
    {
        public static Task Main(string[] args) => Build(args).RunAsync();

        /// <summary>
        /// Settings: urls (default http://127.0.0.1:5080), MinimumVersion (default "1.0"),
        /// DataFolder (default "submissions" under the content root); from the command line or the environment.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"])) {
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            }
            var app = builder.Build();
            var minimumVersion = Version.Parse(app.Configuration["MinimumVersion"] ?? "1.0");
            var dataFolder = app.Configuration["DataFolder"] ?? Path.Combine(app.Environment.ContentRootPath, "submissions");

            // "1": the app may run; "2": it must be updated.
            app.MapPost("/GALLANORSnap/api/status", async (HttpRequest request) =>
            {
                var body = await JsonNode.ParseAsync(request.Body);
                string version = body?["version"]?.GetValue<string>();
                bool current = Version.TryParse(version, out var v) && v >= minimumVersion;
                return Results.Json(new Dictionary<string, string> { ["AppStatus"] = current ? "1" : "2" });
            });

            app.MapPost("/GALLANORSnap/api/submission", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType) {
                    return Results.Json(new { missing = new[] { "multipart/form-data" } }, statusCode: 400);
                }
                var form = await request.ReadFormAsync();
                var fields = new List<string> { "AppGivenName", "AppFamilyName", "APPDOB", "ApplicantType", "GuarGivenName", "GuarFamilyName", "GuarEmail" };
                var files = new List<string> { "GUAR_SIGDATA", "APPPHOTODATA" };
                if (form["ApplicantType"] == "Adult") {
                    fields.Add("AppEmail");
                    files.Add("APP_SIGDATA");
                } else {
                    fields.AddRange(new[] { "ParentGivenName", "ParentFamilyName" });
                    files.Add("PAR_SIGDATA");
                }
                var missing = fields.Where(f => string.IsNullOrEmpty(form[f]))
                                    .Concat(files.Where(f => (form.Files.GetFile(f)?.Length ?? 0) == 0))
                                    .ToArray();
                if (missing.Length > 0) {
                    return Results.Json(new { missing }, statusCode: 400);
                }

                string id = $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Guid.NewGuid():N}";
                string folder = Directory.CreateDirectory(Path.Combine(dataFolder, id)).FullName;
                var values = form.Keys.ToDictionary(k => k, k => form[k].ToString());
                await File.WriteAllTextAsync(Path.Combine(folder, "fields.json"),
                                             JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
                foreach (var file in form.Files) {
                    using var target = File.Create(Path.Combine(folder, file.Name + Path.GetExtension(file.FileName)));
                    await file.CopyToAsync(target);
                }
                return Results.Json(new { id });
            });
            return app;
        }
    }
}
