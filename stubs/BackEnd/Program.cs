// Stand-in of the back end server, for running the client library here: sign-in, the API URLs and
// the data feed hub, in memory, on the loopback address given with --urls. Not the real server.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd;

public static class Program
{
    public static void Main(string[] args) => Create(args).Run();

    /// <summary>Builds the stand-in with a fresh state from seed.json; the caller starts it.</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        // --token-lifetime <seconds>: access tokens expire that long after they are given; without it none expire.
        var backend = new Backend(JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json"))))
            { TokenLifetime = app.Configuration.GetValue<double?>("token-lifetime") };

        app.MapPost("/api/token/get", async http =>
        {
            var body = await ReadJson(http);
            var login = (string)body["username"];
            var user = (backend.Seed["users"] as JArray).FirstOrDefault(u => (string)u["login"] == login);
            // The system user signs in with the "syscredential" grant alone, every other user with "password".
            var grant = user?.Value<bool>("system") == true ? "syscredential" : "password";
            // A refused sign-in is the token reply's failure form, success false and the error code, with HTTP 200.
            if (user == null || (string)user["password"] != (string)body["password"] || (string)body["grant_type"] != grant
                || backend.Account(login)?.Value<string>("state") is "BLOCKED" or "DELETED")
                await Write(http, 200, new ApiError("E_INVALID_GRANT", "Wrong login or password", "Неверный логин или пароль").Body());
            else
                await Write(http, 200, backend.Tokens(login));
        });
        app.MapPost("/api/token/refresh", async http =>
        {
            var body = await ReadJson(http);
            if (backend.UseRefreshToken((string)body["refresh_token"], out var login))
                await Write(http, 200, backend.Tokens(login));
            else
                await Write(http, 400, new ApiError("E_INVALID_REFRESH_TOKEN", "Unknown refresh token", "Неизвестный токен обновления").Body());
        });
        backend.Hub.Map(app, "/api/feed/signalr");
        app.MapPost("/api/{**path}", async http =>
        {
            var (status, body) = backend.Serve(http, http.Request.Path, await new StreamReader(http.Request.Body).ReadToEndAsync());
            await Write(http, status, body);
        });
        app.MapGet("/api/{**path}", async http =>
        {
            var query = new JObject(http.Request.Query.Select(q => new JProperty(q.Key, q.Value.ToString())));
            var (status, body) = backend.Serve(http, "GET " + http.Request.Path, query.ToString());
            if (status != 200)
                await Write(http, status, body);
            else
                await http.Response.Body.WriteAsync((byte[])body["bytes"]);
        });
        return app;
    }

    private static async Task<JObject> ReadJson(HttpContext http)
        => JsonConvert.DeserializeObject<JObject>(await new StreamReader(http.Request.Body).ReadToEndAsync(), Backend.Json) ?? new JObject();

    public static Task Write(HttpContext http, int status, JToken body)
    {
        http.Response.StatusCode = status;
        http.Response.ContentType = "application/json; charset=utf-8";
        return http.Response.WriteAsync(body.ToString(Formatting.None));
    }
}
