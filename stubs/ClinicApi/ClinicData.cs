// Stand-in for the clinic web API: the in-memory records, their links, and the list rules (search, sort, page).
using System.Collections;
using System.Globalization;
using System.Reflection;
using Clinic.Application.DTO.Edit.BloodType;
using Clinic.Application.DTO.Edit.City;
using Clinic.Application.DTO.Edit.Patient;
using Clinic.Application.DTO.Edit.Specialty;
using Clinic.Application.DTO.View.City;
using Clinic.Application.DTO.View.Contract;
using Clinic.Application.DTO.View.Country;
using Clinic.Application.DTO.View.Disease;
using Clinic.Application.DTO.View.Drug;
using Clinic.Application.DTO.View.DrugPanel;
using Clinic.Application.DTO.View.Patient;
using Clinic.Application.DTO.View.Service;
using Clinic.Application.DTO.View.Specialty;
using Clinic.Application.DTO.View.Test;
using Clinic.Application.DTO.View.TestPanel;
using Clinic.Application.DTO.View.Visit;
using Clinic.Application.DTO.View.VisitTime;
using Framework.Common;
using Newtonsoft.Json.Linq;

public class ClinicData
{
    public static readonly (string Name, Type Edit, Type View)[] Entities =
    {
        ("City", typeof(CityDTO), typeof(GetAllCityViewDTO)),
        ("Contract", typeof(ContractDTO), typeof(GetAllContractViewDTO)),
        ("Country", typeof(CountryDTO), typeof(GetAllCountryViewDTO)),
        ("Disease", typeof(DiseaseDTO), typeof(GetAllDiseaseViewDTO)),
        ("Drug", typeof(DrugDTO), typeof(GetAllDrugViewDTO)),
        ("DrugPanel", typeof(DrugPanelDTO), typeof(GetAllDrugPanelViewDTO)),
        ("Patient", typeof(PatientDTO), typeof(GetAllPatientViewDTO)),
        ("Service", typeof(ServiceDTO), typeof(GetAllServiceViewDTO)),
        ("Specialty", typeof(SpecialtyDTO), typeof(GetAllSpecialtyViewDTO)),
        ("Test", typeof(TestDTO), typeof(GetAllTestViewDTO)),
        ("TestPanel", typeof(TestPanelDTO), typeof(GetAllTestPanelViewDTO)),
        ("Visit", typeof(VisitDTO), typeof(GetAllVisitViewDTO)),
        ("VisitTime", typeof(VisitTimeDTO), typeof(GetAllVisitTimeViewDTO)),
    };
    // A panel links to rows of these entities; the edit DTO lists them in the property <kind>s.
    static readonly Dictionary<string, string[]> Panels = new() { ["DrugPanel"] = new[] { "Drug", "Disease" }, ["TestPanel"] = new[] { "Test", "Disease" } };
    public static readonly string[] PatientSearchFields = { "NationalCode", "Mobile1", "Mobile2", "Tel1", "Tel2", "AutomaticFileNumber", "ManualFileNumber" };
    static readonly PersianCalendar Persian = new();

    readonly Dictionary<string, SortedDictionary<long, object>> rows = Entities.ToDictionary(e => e.Name, e => new SortedDictionary<long, object>());
    readonly Dictionary<(string, long, string), SortedSet<long>> links = new();
    readonly Dictionary<string, long> counters = new();

    long Next(string counter) => counters[counter] = counters.GetValueOrDefault(counter) + 1;
    SortedSet<long> Links(string panel, long id, string kind) =>
        links.TryGetValue((panel, id, kind), out var s) ? s : links[(panel, id, kind)] = new SortedSet<long>();
    static long IdOf(object o) => (long)o.GetType().GetProperty("Id")!.GetValue(o)!;

    public IEnumerable<object> All(string name) => rows[name].Values;

    public object? Get(string name, long id)
    {
        if (!rows[name].TryGetValue(id, out var e)) return null;
        foreach (var kind in Panels.GetValueOrDefault(name, Array.Empty<string>()))
        {
            var p = e.GetType().GetProperty(kind + "s")!;
            var list = (IList)Activator.CreateInstance(p.PropertyType)!;
            foreach (var linked in Links(name, id, kind))
                if (rows[kind].TryGetValue(linked, out var src)) list.Add(Copy(src, p.PropertyType.GetGenericArguments()[0]));
            p.SetValue(e, list);
        }
        return e;
    }

    // Body {"<name>": dto, ...}. POST creates a record under the next id; PUT updates a stored one (null: unknown id).
    public long? Save(string name, JObject body, bool create)
    {
        var type = Entities.First(e => e.Name == name).Edit;
        var dto = Field(body, name)?.ToObject(type) ?? Activator.CreateInstance(type)!;
        long id = IdOf(dto);
        object? old = null;
        if (create) type.GetProperty("Id")!.SetValue(dto, id = Next(name));
        else if (!rows[name].TryGetValue(id, out old)) return null;

        if (dto is PatientDTO patient)
            patient.AutomaticFileNumber = old is PatientDTO o ? o.AutomaticFileNumber : (int)Next("FileNumber");
        if (dto is ContractDTO contract)
        {
            // Rows sent replace stored rows of the same service; the other stored rows stay.
            var kept = (old as ContractDTO)?.ContractServices ?? new List<ContractServiceDTO>();
            var sent = contract.ContractServices ?? new List<ContractServiceDTO>();
            var merged = kept.Where(k => !sent.Any(s => s.ServiceId == k.ServiceId)).ToList();
            foreach (var s in sent)
            {
                s.Id = kept.FirstOrDefault(k => k.ServiceId == s.ServiceId)?.Id ?? Next("ContractService");
                merged.Add(s);
            }
            contract.ContractServices = merged;
        }
        foreach (var kind in Panels.GetValueOrDefault(name, Array.Empty<string>()))
        {
            var set = Links(name, id, kind);
            set.UnionWith(Ids(body, "New" + kind + "Ids"));
            set.ExceptWith(Ids(body, "Deleted" + kind + "Ids"));
        }
        rows[name][id] = dto;
        return id;
    }

    public bool Delete(string name, IEnumerable<long> ids)
    {
        bool any = false;
        foreach (var id in ids.ToList())
        {
            any |= rows[name].Remove(id);
            foreach (var kind in Panels.GetValueOrDefault(name, Array.Empty<string>())) links.Remove((name, id, kind));
        }
        return any;
    }

    static JToken? Field(JObject body, string key) => body.Properties().FirstOrDefault(p => p.Name.Equals(key, StringComparison.OrdinalIgnoreCase))?.Value;
    static List<long> Ids(JObject body, string key) => Field(body, key) is JArray a ? a.ToObject<List<long>>()! : new List<long>();

    // The view row of a record: same-named properties, plus what a view shows from elsewhere.
    public object ToView(object e, Type view)
    {
        var v = Copy(e, view);
        if (v is GetAllCityViewDTO city)
            city.CountryTitle = rows["Country"].TryGetValue(((CityDTO)e).CountryId, out var c) ? ((CountryDTO)c).Title : null;
        if (e is VisitTimeDTO { Date: DateTime d } && d >= Persian.MinSupportedDateTime)
        {
            if (v is GetAllVisitTimeViewDTO t) (t.Year, t.Month, t.Day) = (Persian.GetYear(d), Persian.GetMonth(d), Persian.GetDayOfMonth(d));
            if (v is GetAllVisitTimeVisitViewDTO tv) (tv.Year, tv.Month, tv.Day) = (Persian.GetYear(d), Persian.GetMonth(d), Persian.GetDayOfMonth(d));
        }
        if (v is GetAllVisitTimeVisitViewDTO slot)
            slot.Visits = rows["Visit"].Values.Cast<VisitDTO>().Where(x => x.VisitTimeId == slot.Id)
                .Select(x => (VisitViewDTO)Copy(x, typeof(VisitViewDTO))).ToList();
        return v;
    }

    // year, month, day: each given part must equal that Persian calendar part of the slot's Date.
    public static bool DateMatches(VisitTimeDTO e, IQueryCollection q)
    {
        var want = new[] { "year", "month", "day" }.Select(k => int.TryParse(q[k], out var n) ? n : (int?)null).ToArray();
        if (e.Date is not DateTime d || d < Persian.MinSupportedDateTime) return want.All(w => w == null);
        var got = new[] { Persian.GetYear(d), Persian.GetMonth(d), Persian.GetDayOfMonth(d) };
        return want.Zip(got).All(p => p.First == null || p.First == p.Second);
    }

    // searchTerm: case-insensitive substring of a text or number column (ids excluded); OrderBy: a view
    // property, else a record property, else Id; PageNumber from 1; ItemsCount counts all matching rows.
    public static ServiceResult<List<object>> Page(IEnumerable<object> records, Func<object, object> toView, IQueryCollection q,
        Func<object, IEnumerable<object?>>? searchValues = null)
    {
        var pairs = records.Select(e => (e, v: toView(e))).ToList();
        string term = q["searchTerm"].ToString();
        if (term != "")
            pairs = pairs.Where(p => (searchValues?.Invoke(p.e) ?? Columns(p.v)).Any(x =>
                x != null && Convert.ToString(x, CultureInfo.InvariantCulture)!.Contains(term, StringComparison.OrdinalIgnoreCase))).ToList();
        string by = q["OrderBy"].ToString();
        bool asc = !bool.TryParse(q["IsAssending"], out var a) || a;
        Func<(object e, object v), object?> key = Find(pairs.FirstOrDefault().v, by) is { } vp ? p => vp.GetValue(p.v)
            : Find(pairs.FirstOrDefault().e, by) is { } ep ? p => ep.GetValue(p.e) : p => IdOf(p.e);
        var sorted = asc ? pairs.OrderBy(key, Comparer<object?>.Default) : pairs.OrderByDescending(key, Comparer<object?>.Default);
        int page = int.TryParse(q["PageNumber"], out var n) && n > 1 ? n : 1;
        int size = int.TryParse(q["PageSize"], out var s) && s > 0 ? s : int.MaxValue;
        var result = sorted.Skip((int)Math.Min(int.MaxValue, (long)(page - 1) * size)).Take(size).Select(p => p.v).ToList();
        return new ServiceResult<List<object>> { Result = result, ItemsCount = pairs.Count };
    }

    static PropertyInfo? Find(object? o, string name) =>
        o == null || name == "" ? null : o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
    static bool IsNumber(Type t) => Type.GetTypeCode(t) is >= TypeCode.SByte and <= TypeCode.Decimal;
    static Type Plain(Type t) => Nullable.GetUnderlyingType(t) ?? t;
    static IEnumerable<object?> Columns(object v) => v.GetType().GetProperties()
        .Where(p => !p.Name.EndsWith("Id") && (Plain(p.PropertyType) == typeof(string) || IsNumber(Plain(p.PropertyType))))
        .Select(p => p.GetValue(v));

    // A new t with the same-named properties of src (numbers converted between numeric types).
    public static object Copy(object src, Type t)
    {
        var o = Activator.CreateInstance(t)!;
        foreach (var p in t.GetProperties().Where(p => p.CanWrite))
        {
            var v = src.GetType().GetProperty(p.Name)?.GetValue(src);
            var pt = Plain(p.PropertyType);
            if (v == null) continue;
            if (pt.IsInstanceOfType(v)) p.SetValue(o, v);
            else if (IsNumber(pt) && IsNumber(v.GetType())) p.SetValue(o, Convert.ChangeType(v, pt, CultureInfo.InvariantCulture));
        }
        return o;
    }
}
