// Stand-in for the clinic web API: the api/Clinic/... endpoints, JSON over HTTP, data in memory.
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.View.Patient;
using Clinic.Application.DTO.View.VisitTime;
using Clinic.Application.DTO.Edit.BloodType;
using Framework.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class ClinicApiApp
{
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var db = new ClinicData();
        string folder = Path.Combine(app.Environment.ContentRootPath, app.Configuration["TestTransferFolder"] ?? "");

        foreach (var (name, edit, view) in ClinicData.Entities)
        {
            string path = "api/Clinic/" + name;
            app.MapGet(path, (HttpRequest r) =>
            {
                lock (db) return long.TryParse(r.Query["id"], out var id) && db.Get(name, id) is { } e
                    ? Json(new ServiceResult<object> { Result = e }) : Results.NotFound();
            });
            app.MapMethods(path, new[] { "POST", "PUT" }, async (HttpRequest r) =>
            {
                var body = JObject.Parse(await new StreamReader(r.Body).ReadToEndAsync());
                long? id;
                lock (db) id = db.Save(name, body, HttpMethods.IsPost(r.Method));
                return id is long v ? Json(new ServiceResult<IdResult> { Result = new IdResult { Id = v } }) : Results.NotFound();
            });
            app.MapDelete(path, (HttpRequest r) =>
            {
                var ids = r.Query["IDs"].SelectMany(s => (s ?? "").Split(',')).Select(s => long.TryParse(s, out var i) ? i : 0);
                lock (db) return Json(new ServiceResult<BoolResult> { Result = new BoolResult { Result = db.Delete(name, ids) } });
            });
            app.MapGet(path + "View", (HttpRequest r) =>
            {
                lock (db)
                {
                    var rows = db.All(name);
                    if (name == "VisitTime") rows = rows.Where(e => ClinicData.DateMatches((VisitTimeDTO)e, r.Query));
                    if (name == "Visit" && long.TryParse(r.Query["visitTimeId"], out var vt)) rows = rows.Where(e => ((VisitDTO)e).VisitTimeId == vt);
                    return Json(ClinicData.Page(rows, e => db.ToView(e, view), r.Query));
                }
            });
        }

        app.MapGet("api/Clinic/PatientView/search", (HttpRequest r) =>
        {
            lock (db) return Json(ClinicData.Page(db.All("Patient"), e => ClinicData.Copy(e, typeof(SearchPatientViewDTO)), r.Query,
                e => ClinicData.PatientSearchFields.Select(f => typeof(PatientDTO).GetProperty(f)!.GetValue(e))));
        });
        app.MapGet("api/Clinic/VisitTimeView/GetAllVisitTimeVisit", (HttpRequest r) =>
        {
            lock (db) return Json(ClinicData.Page(db.All("VisitTime").Where(e => ClinicData.DateMatches((VisitTimeDTO)e, r.Query)),
                e => db.ToView(e, typeof(GetAllVisitTimeVisitViewDTO)), r.Query));
        });

        // Lab result files: names in the TestTransferFolder setting's folder that start with the national code.
        app.MapGet("api/Clinic/TestTransferPanelView", (HttpRequest r) =>
        {
            string code = r.Query["nationalCode"].ToString();
            var files = !Directory.Exists(folder) ? new List<string>()
                : Directory.GetFiles(folder).Select(f => Path.GetFileName(f)).Where(f => f.StartsWith(code, StringComparison.Ordinal)).Order().ToList();
            return Json(new ServiceResult<List<string>> { Result = files, ItemsCount = files.Count });
        });
        app.MapGet("api/Clinic/TestTransferPanelView/DownloadFile", (HttpRequest r) =>
        {
            string name = r.Query["fileName"].ToString();
            string file = Path.Combine(folder, name);
            return folder != "" && name != "" && Path.GetFileName(name) == name && File.Exists(file)
                ? Json(new ServiceResult<string> { Result = Convert.ToBase64String(File.ReadAllBytes(file)) }) : Results.NotFound();
        });
        return app;
    }

    // Responses keep the property names as declared (PascalCase).
    static IResult Json(object o) => Results.Text(JsonConvert.SerializeObject(o), "application/json");
}
