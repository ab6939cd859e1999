// Stand-in for the CYRANIA web API, which cannot be had here.
// Start: `dotnet run --project stubs/CYRANIA.WebApi -- --urls http://127.0.0.1:5080`; tests call CyraniaWebApi.Start.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CYRANIA.Shared;
using CYRANIA.Shared.ReturnServiceError;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Reason = CYRANIA.Shared.ReturnServiceError.ValidationException.ValidationExceptionReason;

namespace CYRANIA.WebApi
{
    /// <summary>
    /// Every ICyraniaDataStore method but CheckPwd is `POST api/&lt;MethodName&gt;`; the body is one JSON
    /// object named by the method's parameters. 2xx: the body is the result; otherwise it is the
    /// thrown HttpExceptionBase, with its status code (400 for a SimpleException).
    /// </summary>
    public static class CyraniaWebApi
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// Beside the assembly, also in the output of a project that references this one.
        /// </summary>
        public static string DataFilePath => Path.Combine(AppContext.BaseDirectory, "Data", "CyraniaData.json");

        public static void Main(string[] args)
        {
            var app = Start(UrlFromArguments(args));
            Console.WriteLine("CYRANIA web API stand-in listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }

        /// <summary>
        /// Builds and starts the server on the url with a fresh copy of the data; the caller stops it
        /// (StopAsync/DisposeAsync). With port 0, app.Urls tells the port taken; the data is in
        /// app.Services as CyraniaData.
        /// </summary>
        public static WebApplication Start(string url)
        {
            var data = CyraniaData.Load(DataFilePath);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.AddSingleton(data);
            var app = builder.Build();
            app.MapPost("/api/{method}", context => HandleAsync(context, data));
            app.Start();
            return app;
        }

        private static string UrlFromArguments(string[] args)
        {
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--urls" && i + 1 < args.Length)
                {
                    return args[i + 1];
                }
                if (args[i].StartsWith("--urls=", StringComparison.Ordinal))
                {
                    return args[i].Substring("--urls=".Length);
                }
            }
            return DefaultUrl;
        }

        private static async Task HandleAsync(HttpContext context, CyraniaData data)
        {
            object result;
            int status;
            try
            {
                var name = (string)context.Request.RouteValues["method"];
                var method = typeof(ICyraniaDataStore).GetMethods().FirstOrDefault(m =>
                    m.Name != nameof(ICyraniaDataStore.CheckPwd) && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
                if (method == null)
                {
                    await WriteAsync(context, StatusCodes.Status404NotFound, new SimpleException("Unbekannte Methode: " + name, context));
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.Body))
                {
                    body = await reader.ReadToEndAsync();
                }
                var arguments = Bind(method, body, context);
                var store = new CyraniaDataStore(data, context);
                Task<object> call;
                // The store works synchronously on the shared data: one call at a time.
                lock (data)
                {
                    call = (Task<object>)method.Invoke(store, arguments);
                }
                result = await call;
                status = StatusCodes.Status200OK;
            }
            catch (Exception ex)
            {
                var thrown = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                var error = thrown as HttpExceptionBase ?? new CommonException(thrown, context);
                status = (int)error.StatusCode;
                result = error;
            }
            await WriteAsync(context, status, result);
        }

        private static Task WriteAsync(HttpContext context, int status, object body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(body));
        }

        /// <summary>
        /// The arguments by parameter name, case-insensitively; a missing or unreadable value of a
        /// parameter that cannot be null is a validation error naming the parameter.
        /// </summary>
        private static object[] Bind(MethodInfo method, string body, HttpContext context)
        {
            JObject json;
            try
            {
                // Strings stay as sent (a password may look like a date); dates are read by type below.
                using (var reader = new JsonTextReader(new StringReader(string.IsNullOrWhiteSpace(body) ? "{}" : body)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    json = JObject.Load(reader);
                }
            }
            catch (JsonException)
            {
                throw new SimpleException("Der Inhalt der Anfrage ist kein JSON-Objekt.", context);
            }

            var parameters = method.GetParameters();
            var arguments = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                var type = parameter.ParameterType;
                var token = json.GetValue(parameter.Name, StringComparison.OrdinalIgnoreCase);
                if (token == null || token.Type == JTokenType.Null)
                {
                    if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                    {
                        throw new ValidationException(parameter.Name, Reason.Missing, context);
                    }
                    continue;
                }

                try
                {
                    arguments[i] = token.ToObject(type);
                }
                catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is ArgumentException)
                {
                    throw new ValidationException(parameter.Name, Reason.Invalid, context);
                }
            }
            return arguments;
        }
    }
}
