// Stand-in for the driver app's REST backend (not available here): serves the routes the app calls
// on 127.0.0.1 from an in-memory store seeded from seed.json. Port: first argument, else SERVER_PORT, else 5080.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

var port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SERVER_PORT") ?? "5080";
var app = WebApplication.CreateBuilder().Build();
app.Urls.Add($"http://127.0.0.1:{port}");

var opt = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
var seedText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json"))
    .Replace("{ayer}", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")).Replace("{hoy}", DateTime.Today.ToString("yyyy-MM-dd")).Replace("{manana}", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
var seed = JsonNode.Parse(seedText, opt, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })!.AsObject();
var db = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
foreach (var (name, value) in seed)
    if (value is JsonArray rows) db[name] = rows.Select(r => JsonNode.Parse(r!.ToJsonString(), opt)!.AsObject()).ToList();
var ajustes = seed["Ajustes"]!;
List<JsonObject> T(string name) => db.TryGetValue(name, out var l) ? l : db[name] = new List<JsonObject>();

// Tokens: access token -> (user, expiry); refresh token -> user.
var access = new Dictionary<string, (JsonObject User, DateTime Expira)>();
var refresh = new Dictionary<string, JsonObject>();
string NewAccess(JsonObject u)
{
    var t = Guid.NewGuid().ToString("N");
    access[t] = (u, DateTime.Now.AddMinutes(L(ajustes, "MinutosToken")));
    return t;
}

// One request at a time keeps the plain lists safe; then every route but the open ones needs a live access token.
var gate = new SemaphoreSlim(1);
var open = new[] { "/api/login/authenticate", "/api/login/authenticateProveedor", "/api/login/refreshToken" };
app.Use(async (ctx, next) =>
{
    await gate.WaitAsync();
    try
    {
        if (!open.Contains(ctx.Request.Path.Value, StringComparer.OrdinalIgnoreCase))
        {
            var token = ctx.Request.Headers.Authorization.ToString().Trim();
            if (token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) token = token[7..].Trim();
            if (!access.TryGetValue(token, out var s) || s.Expira < DateTime.Now) { ctx.Response.StatusCode = 401; return; }
            ctx.Items["u"] = s.User;
        }
        await next();
    }
    finally { gate.Release(); }
});

JsonObject U(HttpContext c) => (JsonObject)c.Items["u"]!;
long Me(HttpContext c) => L(U(c), "IDconductor");
async Task<JsonObject> Body(HttpRequest r) => (await JsonNode.ParseAsync(r.Body, opt))!.AsObject();
async Task<JsonArray> BodyArray(HttpRequest r) => (await JsonNode.ParseAsync(r.Body, opt))!.AsArray();
IResult Ok() => Results.Text("OK");
IResult Store(string table, JsonObject o) { T(table).Add(o); return Ok(); }
// Replaces the row that has the same values in the key fields, or adds it.
IResult Upsert(string table, JsonObject o, params string[] keys)
{
    T(table).RemoveAll(x => keys.All(k => S(x, k) == S(o, k)));
    return Store(table, o);
}
List<JsonObject> Last(string table, long idConductor) =>
    T(table).Where(x => L(x, "IdConductor") == idConductor).OrderByDescending(x => D(x, "FechaHora")).Take(1).ToList();
JsonObject? Servicio(long id) => T("Servicios").FirstOrDefault(s => L(s, "Id") == id);
List<JsonObject> ServiciosDe(HttpContext c, DateTime dia) =>
    T("Servicios").Where(s => L(s, "IdConductor") == Me(c) && D(s, "FechaServicio").Date == dia).ToList();
List<JsonObject> DelProveedor(HttpContext c) =>
    T("Servicios").Where(s => L(s, "IdProveedor") == L(U(c), "IdProveedor") && L(s, "IdProveedor") != 0 && D(s, "FechaServicio").Date == DateTime.Today).ToList();
List<JsonObject> Empresa(HttpContext c, string table) => T(table).Where(x => L(x, "IdEmpresa") == L(U(c), "IdEmpresa")).ToList();
List<JsonObject> LogsDe(string table, long id, DateTime dia) =>
    T(table).Where(x => L(x, "IdConductor") == id && D(x, "FechaHora").Date == dia).ToList();

// LOGIN
async Task<IResult> Login(HttpRequest r, bool proveedor)
{
    var b = await Body(r);
    var u = T("Usuarios").FirstOrDefault(x => S(x, "Usuario") == S(b, "Username") && S(x, "Password") == S(b, "Password")
                                              && S(x, "Proveedor").Equals(proveedor.ToString(), StringComparison.OrdinalIgnoreCase));
    if (u == null || S(b, "Password") == "") return Results.Unauthorized();
    var conductor = JsonNode.Parse(u.ToJsonString(), opt)!.AsObject();
    conductor.Remove("Password");
    conductor.Remove("Proveedor");
    var rt = Guid.NewGuid().ToString("N");
    refresh[rt] = u;
    return Results.Json(new { AccessToken = NewAccess(u), RefreshToken = rt, JSONConductor = conductor.ToJsonString() });
}
app.MapPost("/api/login/authenticate", (HttpRequest r) => Login(r, false));
app.MapPost("/api/login/authenticateProveedor", (HttpRequest r) => Login(r, true));
app.MapPost("/api/login/refreshToken", async (HttpRequest r) =>
    refresh.TryGetValue(S(await Body(r), "Token"), out var u) ? Results.Text(NewAccess(u)) : Results.Unauthorized());
app.MapGet("/api/login/getRefreshTime", () => Results.Json(L(T("Configuracion").FirstOrDefault(), "SEGUNDOS_SINCRONIZAR_SERVICIOS")));

// SERVICES (GetAllServices, byDate and tomorrow hand back the list as a JSON text that the app parses)
app.MapGet("/api/services/all", (HttpContext c) => Results.Json(ServiciosDe(c, DateTime.Today)));
app.MapGet("/api/services/byDate/{day}/{month}/{year}", (int day, int month, int year, HttpContext c) =>
    Results.Json(ServiciosDe(c, new DateTime(year, month, day))));
app.MapGet("/api/services/tomorrow", (HttpContext c) => Results.Json(ServiciosDe(c, DateTime.Today.AddDays(1))));
app.MapGet("/api/services/stoppages/{id}", (long id) =>
    Results.Json(T("Paradas").Where(p => L(p, "IdAlbaranCabecera") == id).OrderBy(p => L(p, "Orden")).ToList()));
app.MapGet("/api/services/shuttles/{id}", (long id) =>
    Results.Json(T("Desgloses").Where(d => L(d, "IdAlbaranCabecera") == id).OrderBy(d => L(d, "Orden")).ToList()));
app.MapPost("/api/services/stoppages/update/{idStoppage}/{newOrden}", (long idStoppage, int newOrden) =>
{
    var p = T("Paradas").FirstOrDefault(x => L(x, "Id") == idStoppage);
    if (p == null) return Results.NotFound();
    p["Orden"] = newOrden;
    return Ok();
});
app.MapGet("/api/services/IsDespedido", (long IdAlbaran) => Results.Json(S(Servicio(IdAlbaran), "Despedido") == "true"));
app.MapPost("/api/services/SetDespedido", (long idAlbaran) =>
{
    var s = Servicio(idAlbaran);
    if (s == null) return Results.NotFound();
    s["Despedido"] = true;
    return Ok();
});
// A: under way, P: pending, F: finished, from the service logs received.
app.MapGet("/api/services/GetEstadoShuttle", (long IdServicio) =>
{
    if (Servicio(IdServicio) == null) return Results.NotFound();
    var estados = T("ServiceLogs").Where(l => L(l, "IdCabecera") == IdServicio).Select(l => L(l, "Estado")).ToList();
    return Results.Text(estados.Contains(2) ? "F" : estados.Contains(1) ? "A" : "P");
});
app.MapGet("/api/services/NotificaConfirmacionCliente", (long IdAlbaran) => Results.Json(S(Servicio(IdAlbaran), "PrimerClienteConfirmado") == "true"));
app.MapGet("/api/services/IniciaEnGaraje", (HttpContext c) => Results.Json(Empresa(c, "InicioConf").Any(x => S(x, "InicioEnGaraje") == "true")));
app.MapGet("/api/services/EstaEnRangoGaraje", (string Latitud, string Longitud, HttpContext c) =>
{
    if (!double.TryParse(Latitud.Replace(',', '.'), CultureInfo.InvariantCulture, out var lat)
        || !double.TryParse(Longitud.Replace(',', '.'), CultureInfo.InvariantCulture, out var lon)) return Results.BadRequest();
    return Results.Json(Empresa(c, "Garajes").Any(g => Metros(lat, lon, F(g, "Latitud"), F(g, "Longitud")) <= F(ajustes, "MetrosGaraje")));
});
app.MapGet("/api/services/GetVehiculosJornada", (HttpContext c) => Results.Json(Empresa(c, "Vehiculos")));
app.MapGet("/api/services/GetTiposAverias", (HttpContext c) => Results.Json(Empresa(c, "TiposAveria")));
app.MapPost("/api/services/RegistrarNuevaAveria", async (HttpRequest r) =>
{
    var b = await Body(r);
    var v = T("Vehiculos").FirstOrDefault(x => L(x, "Id") == L(b, "IdVehiculo"));
    var tipo = T("TiposAveria").FirstOrDefault(x => L(x, "Id") == L(b, "IdAveria"));
    if (v == null || tipo == null) return Results.NotFound();
    return Store("Averias", new JsonObject(opt)
    {
        ["Id"] = T("Averias").Count + 1, ["IdEmpresa"] = L(b, "IdEmpresa"), ["IdVehiculo"] = L(v, "Id"), ["IdConductor"] = L(b, "IdConductor"),
        ["Fecha"] = DateTime.Now, ["DescripcionAveria"] = S(tipo, "Descripcion"), ["NumeroVehiculo"] = S(v, "Numero"), ["MatriculaVehiculo"] = S(v, "Matricula")
    });
});
app.MapGet("/api/services/GetAveriasByVehiculo", (long IdVehiculo) => Results.Json(T("Averias").Where(a => L(a, "IdVehiculo") == IdVehiculo).ToList()));

// HMD: the day's last register as text values under the model's names, and the month's totals.
app.MapGet("/api/services/hmd/historico", (string fecha, HttpContext c) =>
{
    var mes = Fecha(fecha);
    var dias = RegistrosHMD(c, d => d.Year == mes.Year && d.Month == mes.Month);
    return dias.Count == 0 ? Results.Text("null", "application/json") : Results.Json(TotalesHMD(c, dias));
});
app.MapGet("/api/services/hmd/{fecha}", (string fecha, HttpContext c) =>
{
    var dia = RegistrosHMD(c, d => d == Fecha(fecha));
    if (dia.Count == 0) return Results.NotFound();
    var valores = dia[0].ToDictionary(p => char.ToUpperInvariant(p.Key[0]) + p.Key[1..], p => Txt(p.Value));
    foreach (var (k, v) in TotalesHMD(c, dia)) valores[k] = v;
    return Results.Json(valores);
});
// The last register of each day the filter takes, and the totals of those days.
List<JsonObject> RegistrosHMD(HttpContext c, Func<DateTime, bool> fecha) =>
    T("HMD").Where(h => L(h, "IdConductor") == Me(c) && fecha(D(h, "FechaEstructura").Date))
        .GroupBy(h => D(h, "FechaEstructura").Date).Select(g => g.Last()).ToList();
Dictionary<string, string> TotalesHMD(HttpContext c, List<JsonObject> dias)
{
    var horas = TimeSpan.FromTicks(dias.Sum(h => Math.Max(0, (D(h, "FechaFinJornada") - D(h, "FechaInicioJornada") - (D(h, "FechaFinDescanso") - D(h, "FechaInicioDescanso"))).Ticks)));
    var jornada = TimeSpan.FromHours(dias.Count * F(ajustes, "HorasJornada"));
    var fechas = dias.Select(h => D(h, "FechaEstructura").Date).ToHashSet();
    var hechos = T("ServiceLogs").Count(l => L(l, "IdConductor") == Me(c) && L(l, "Estado") == 2 && fechas.Contains(D(l, "FechaHora").Date));
    string Suma(string k) => dias.Sum(h => L(h, k)).ToString();
    return new Dictionary<string, string>
    {
        ["TotalHoras"] = Horas(horas), ["TotalHorasJornada"] = Horas(jornada), ["TotalHorasExtra"] = Horas(horas > jornada ? horas - jornada : TimeSpan.Zero),
        ["TotalBicicletas"] = Suma("Bicicletas"), ["TotalMaletas"] = Suma("Maletas"), ["TotalDietas"] = Suma("Dietas"), ["TotalKms"] = Suma("Kilometros"),
        ["TotalSillasElevadores"] = Suma("SillasElevadores"), ["TotalSillaPMR"] = Suma("SillaPMR"), ["TotalEquipajeEspecial"] = Suma("EquipajeEspecial"),
        ["TotalMantenimiento"] = Suma("MinutosMantenimiento"), ["TotalFinalizacion"] = (hechos * L(U(c), "MinutosFinalizacion")).ToString()
    };
}

// LOGS
app.MapPost("/api/logs/createOrUpdateWorkDay", async (HttpRequest r) => Store("WorkDays", await Body(r)));
app.MapPost("/api/logs/createService", async (HttpRequest r) => Store("ServiceLogs", await Body(r)));
app.MapPost("/api/logs/createOrUpdateStoppage", async (HttpRequest r) => LogParada(await Body(r)));
app.MapGet("/api/logs/GetServicesLog/{id}/{year}/{month}/{day}", (long id, int year, int month, int day) =>
    Results.Json(LogsDe("ServiceLogs", id, new DateTime(year, month, day))));
app.MapGet("/api/logs/GetStoppagesLog/{id}/{year}/{month}/{day}", (long id, int year, int month, int day) =>
    Results.Json(LogsDe("StoppageLogs", id, new DateTime(year, month, day))));
app.MapGet("/api/logs/GetLastWorkDayLog/{id}", (long id) => Results.Json(Last("WorkDays", id)));
app.MapGet("/api/logs/GetLastJornadaFinDetalle/{id}", (long id) => Results.Json(Last("JornadaFin", id)));
app.MapGet("/api/logs/configuracionGeneral", () => Results.Json(T("Configuracion")));
app.MapGet("/api/logs/getFinConf", (HttpContext c) => Results.Json(Empresa(c, "FinConf")));
app.MapGet("/api/logs/getInicioConf", (HttpContext c) => Results.Json(Empresa(c, "InicioConf")));
app.MapPost("/api/logs/logInicioJornada", async (HttpRequest r) => Store("JornadaInicio", await Body(r)));
app.MapPost("/api/logs/logFinJornada", async (HttpRequest r) => Store("JornadaFin", await Body(r)));
app.MapPost("/api/logs/registroHMD", async (HttpRequest r) => Store("HMD", await Body(r)));
app.MapPost("/api/logs/registrarDesglose", async (HttpRequest r) => Registro(await Body(r)));
app.MapPost("/api/logs/setPlazaParking", async (HttpRequest r) => Upsert("Plazas", await Body(r), "Parte"));
app.MapGet("/api/logs/getPlazaParking/{parte}", (string parte) => Results.Json(T("Plazas").Where(p => S(p, "Parte") == parte).ToList()));
app.MapPost("/api/logs/setConteo", async (HttpRequest r) => Upsert("Conteos", await Body(r), "IdAlbaranCabecera", "IdDesglose"));
app.MapGet("/api/logs/getPreguntasInicioJornada", () => Results.Json(T("PreguntasInicio")));
app.MapGet("/api/logs/getPreguntasFinJornada", () => Results.Json(T("PreguntasFin")));
app.MapPost("/api/logs/enviarPreguntasInicioJornada", async (HttpContext c, HttpRequest r) => Respuestas(c, "Inicio", await BodyArray(r)));
app.MapPost("/api/logs/enviarPreguntasFinJornada", async (HttpContext c, HttpRequest r) => Respuestas(c, "Fin", await BodyArray(r)));
app.MapPost("/api/logs/enviarBeldeLix", async (HttpContext c, HttpRequest r) =>
{
    var b = await Body(r);
    b["IdConductor"] = Me(c);
    Store("BeldeLix", b);
    return Results.Json(true);
});

// A stop log replaces the one of the same stop and event; its photo comes as Base64 text and reads back as ImageStream.
IResult LogParada(JsonObject b)
{
    var foto = S(b, "ImageStreamBase64");
    b.Remove("ImageStreamBase64");
    b["ImageStream"] = foto;
    b["DateCreated"] = DateTime.Now;
    return Upsert("StoppageLogs", b, "IdCabecera", "IdParada", "evento");
}
IResult Registro(JsonObject b)
{
    var d = T("Desgloses").FirstOrDefault(x => L(x, "Id") == L(b, "IdDesglose"));
    if (d == null) return Results.NotFound();
    d["IsRegistrado"] = S(b, "IsRegistrado") == "true";
    return Upsert("Registros", b, "IdCabecera", "IdDesglose");
}
// Answers are refused (false) while a required question has no answer.
IResult Respuestas(HttpContext c, string momento, JsonArray preguntas)
{
    if (preguntas.Any(p => S(p, "obligatorio") == "true" && string.IsNullOrWhiteSpace(S(p, "resultado")))) return Results.Json(false);
    foreach (var p in preguntas)
        Store("Respuestas", new JsonObject(opt) { ["IdConductor"] = Me(c), ["Momento"] = momento, ["FechaHora"] = DateTime.Now,
            ["concepto"] = S(p, "concepto"), ["resultado"] = S(p, "resultado") });
    return Results.Json(true);
}

// PROVEEDOR: today's services of the caller's provider and the logs of those services.
bool Suyo(HttpContext c, JsonObject log) => DelProveedor(c).Any(s => L(s, "Id") == L(log, "IdCabecera"));
app.MapGet("/api/proveedor/GetServicesProveedor", (HttpContext c) => Results.Json(DelProveedor(c)));
app.MapGet("/api/proveedor/GetServiceLogsProveedor", (HttpContext c) => Results.Json(T("ServiceLogs").Where(l => Suyo(c, l)).ToList()));
app.MapGet("/api/proveedor/GetStoppageLogsProveedor", (HttpContext c) => Results.Json(T("StoppageLogs").Where(l => Suyo(c, l)).ToList()));
app.MapPost("/api/proveedor/LogServiceProveedor", async (HttpRequest r) => Store("ServiceLogs", await Body(r)));
app.MapPost("/api/proveedor/LogStoppageProveedor", async (HttpRequest r) => LogParada(await Body(r)));
app.MapPost("/api/proveedor/RegistraDesgloseProveedor", async (HttpRequest r) => Registro(await Body(r)));

// ERRORS AND REPORTS (byte[] travels as Base64 JSON text, as Newtonsoft reads it)
app.MapPost("/api/errores/subirError", async (HttpContext c, HttpRequest r) =>
{
    var b = await Body(r);
    Console.WriteLine($"Error de {S(U(c), "Usuario")}: {S(b, "Titulo")}");
    return Store("Errores", b);
});
JsonObject? PorParte(string parte) => T("Servicios").FirstOrDefault(s => S(s, "Parte") == parte || S(s, "Id") == parte);
app.MapGet("/api/report/getAlbaranParte/{Parte}", (string Parte) =>
{
    var s = PorParte(Parte);
    if (s == null) return Results.NotFound();
    var id = L(s, "Id");
    var lineas = new List<string> { $"Albarán {S(s, "Parte")}  {D(s, "FechaServicio"):dd/MM/yyyy}", $"Cliente: {S(s, "NomCliente")} {S(s, "CIFCliente")}",
        $"Servicio: {S(s, "DescServicio")}", $"Vehículo: {S(s, "NumVehiculo")} {S(s, "Matricula")}", "" };
    foreach (var p in T("Paradas").Where(p => L(p, "IdAlbaranCabecera") == id).OrderBy(p => L(p, "Orden")))
    {
        lineas.Add($"Parada {L(p, "Orden")}: {S(p, "DescPuntoRecogida")} - {S(p, "NombreCliente")}");
        lineas.AddRange(T("StoppageLogs").Where(l => L(l, "IdParada") == L(p, "Id"))
            .Select(l => $"   {D(l, "FechaHora"):HH:mm} {S(l, "evento")} Ad {L(l, "Ad")} Ni {L(l, "Ni")} Bb {L(l, "Bb")} {S(l, "Notas")}"));
    }
    lineas.AddRange(T("ServiceLogs").Where(l => L(l, "IdCabecera") == id).Select(l => $"Estado {L(l, "Estado")} a las {D(l, "FechaHora"):HH:mm} {S(l, "notas")}"));
    return Results.Json(Pdf(lineas));
});
app.MapGet("/api/report/getAdjuntosParte/{Parte}", (string Parte) =>
{
    var adjuntos = PorParte(Parte)?["Adjuntos"] as JsonArray;
    return adjuntos == null || adjuntos.Count == 0 ? Results.NotFound() : Results.Json(Pdf(adjuntos.Select(Txt)));
});
// The day's control sheet: the driver's work-day logs and HMD register of that day.
app.MapGet("/api/report/getHojaControl/{fechaJornada}", (string fechaJornada, HttpContext c) =>
{
    var dia = Fecha(fechaJornada);
    string[] estados = { "", "Inicio de jornada", "Fin de jornada", "Inicio de descanso", "Fin de descanso" };
    var lineas = new List<string> { $"Hoja de control {dia:dd/MM/yyyy}", $"Conductor: {S(U(c), "Nombre")} {S(U(c), "Apellidos")} ({S(U(c), "Codigo")})", "" };
    lineas.AddRange(T("WorkDays").Where(w => L(w, "IdConductor") == Me(c) && D(w, "FechaHora").Date == dia)
        .Select(w => $"{D(w, "FechaHora"):HH:mm} {estados.ElementAtOrDefault((int)L(w, "Estado"))}"));
    foreach (var h in RegistrosHMD(c, d => d == dia))
        lineas.Add($"Maletas {L(h, "Maletas")}  Dietas {L(h, "Dietas")}  Bicicletas {L(h, "Bicicletas")}  Mantenimiento {L(h, "MinutosMantenimiento")} min");
    return Results.Json(Pdf(lineas));
});

Console.WriteLine($"Servidor de pruebas en http://127.0.0.1:{port}");
app.Run();

static string S(JsonNode? o, string k) => Txt(o?[k]);
static string Txt(JsonNode? n) => n == null ? "" : n.GetValueKind() == JsonValueKind.String ? JsonSerializer.Deserialize<string>(n.ToJsonString())! : n.ToJsonString();
static long L(JsonNode? o, string k) => long.TryParse(S(o, k), out var v) ? v : 0;
static double F(JsonNode? o, string k) => double.TryParse(S(o, k), CultureInfo.InvariantCulture, out var v) ? v : 0;
static DateTime D(JsonNode? o, string k) => DateTime.TryParse(S(o, k), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : default;
static DateTime Fecha(string f) => DateTime.TryParseExact(f, new[] { "d-M-yyyy", "d/M/yyyy", "yyyy-M-d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
    ? d : DateTime.Parse(f, CultureInfo.InvariantCulture).Date;
static string Horas(TimeSpan t) => $"{(int)t.TotalHours}:{t.Minutes:00}";
static double Metros(double lat1, double lon1, double lat2, double lon2)
{
    double R(double g) => g * Math.PI / 180;
    var a = Math.Pow(Math.Sin(R(lat2 - lat1) / 2), 2) + Math.Cos(R(lat1)) * Math.Cos(R(lat2)) * Math.Pow(Math.Sin(R(lon2 - lon1) / 2), 2);
    return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
}
// A one-page PDF with the lines in Helvetica (Latin-1 text, so Spanish accents print).
static byte[] Pdf(IEnumerable<string> lineas)
{
    var texto = new StringBuilder("BT /F1 11 Tf 14 TL 40 800 Td\n");
    foreach (var l in lineas) texto.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
    texto.Append("ET");
    string[] objetos = { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
        "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
        "<</Type/Font/Subtype/Type1/BaseFont/Helvetica/Encoding/WinAnsiEncoding>>", $"<</Length {texto.Length}>>\nstream\n{texto}\nendstream" };
    var pdf = new StringBuilder("%PDF-1.4\n");
    var offsets = new List<int>();
    for (int i = 0; i < objetos.Length; i++) { offsets.Add(pdf.Length); pdf.Append($"{i + 1} 0 obj\n{objetos[i]}\nendobj\n"); }
    var xref = pdf.Length;
    pdf.Append($"xref\n0 {objetos.Length + 1}\n0000000000 65535 f \n");
    foreach (var o in offsets) pdf.Append($"{o:D10} 00000 n \n");
    pdf.Append($"trailer\n<</Size {objetos.Length + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");
    return Encoding.Latin1.GetBytes(pdf.ToString());
}
