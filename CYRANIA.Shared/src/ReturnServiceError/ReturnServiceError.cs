/*
 * Provides exceptions that describe a failed HTTP request and can be serialized as JSON for the
 * caller. HttpExceptionBase captures the message, request path, method and a local timestamp from
 * the HttpContext, then writes one log line to the console during construction. Subclasses fix the
 * status code: CommonException wraps any exception as 500 and keeps its stack trace, while
 * SimpleException and ValidationException report 400, the latter with a list of field entries.
 * ResultErrorApi has the same property names as the serialized members plus Entries, giving one
 * plain shape for reading any of these results back.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace CYRANIA.Shared.ReturnServiceError
{
    /// <summary>
    /// exception must not be null, since its Message is read while the base constructor call is
    /// built.
    /// </summary>
    public class CommonException : HttpExceptionBase
    {
        public override HttpStatusCode StatusCode => HttpStatusCode.InternalServerError;

        [DataMember]
        public string StackTrace { get; set; }

        /// <summary>
        /// The base constructor, and so the log line, runs before StackTrace is assigned here.
        /// </summary>
        public CommonException(Exception exception, HttpContext context) : base(exception.Message, context)
        {
            StackTrace = exception.StackTrace;
        }

    }

    /// <summary>
    /// With opt-in serialization only the DataMember properties are written, so StatusCode, marked
    /// IgnoreDataMember, never appears in the JSON.
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class HttpExceptionBase : Exception
    {
        [IgnoreDataMember]
        public abstract HttpStatusCode StatusCode { get; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SimpleMessage { get; set; }

        [DataMember]
        public string Translated { get; set; }

        [DataMember]
        public string RequestUri { get; set; }

        [DataMember]
        public string Method { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// context may be null; the null-conditional chain then leaves RequestUri and Method null
        /// instead of throwing. Timestamp uses local time, not UTC.
        /// </summary>
        protected HttpExceptionBase(string message, HttpContext context, string translated = null)
        {
            Message = message;
            RequestUri = context?.Request?.Path.ToString();
            Method = context?.Request?.Method;
            Translated = translated;
            Timestamp = System.DateTime.Now;
            // Virtual call from the constructor: an override runs before the subclass constructor
            // body, so fields such as ValidationException.Entries or CommonException.StackTrace
            // are still null at that point.
            CreateLogMessage();
        }

        protected virtual void CreateLogMessage()
        {
            // For a ValidationException this prints the timestamp, then " [ERROR]:
            // ValidationException 'Validation Fehler'".
            System.Console.WriteLine(Timestamp + " [ERROR]: " + GetType().Name + " '" + Message + "'");
        }
    }

    public class ResultErrorApi
    {
        public string Message { get; set; }

        
        public string SimpleMessage { get; set; }

        
        public string Translated { get; set; }

        
        public string RequestUri { get; set; }

        
        public string Method { get; set; }

        
        public DateTime Timestamp { get; set; }

        
        public List<ValidationException.ValidationExceptionEntry> Entries { get; set; }
    }

    public class SimpleException : HttpExceptionBase
    {

        /// <summary>
        /// A call with only message and context resolves to the two-parameter overload below, since
        /// C# prefers a candidate needing no omitted optional arguments; both leave Translated
        /// null.
        /// </summary>
        public SimpleException(string message, HttpContext context, string translated = null) : base(message, context, translated)
        {
        }

        public SimpleException(string message, HttpContext context) : base(message,context)
        {
        }

        /// <summary>
        /// Reported as 400, like a validation error.
        /// </summary>
        public override HttpStatusCode StatusCode => HttpStatusCode.BadRequest;
    }

    [DataContract]
    public class ValidationException : HttpExceptionBase
    {

        [DataContract]
        public class ValidationExceptionEntry
        {
            
            [DataMember]
            public string FieldName { get; set; }

            
            [DataMember]
            public string MatchingValue { get; set; }

            [DataMember]
            public ValidationExceptionReason Reason { get; set; }
        }

        [DataContract]
        public enum ValidationExceptionReason
        {
            Missing,
            MaximumValueExceeded,
            MinimumValueExceeded,
            Invalid,
            LoginFailed
        }

        /// <summary>
        /// Missing and Invalid return the same text. Any value outside the five declared members,
        /// such as a cast integer, throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetValidationExceptionReasonText(ValidationExceptionReason reason)
        {
            switch (reason)
            {
                case ValidationExceptionReason.Invalid:
                    return "ungültiger wert";
                case ValidationExceptionReason.MaximumValueExceeded:
                    return "Maximalwert überschritten";
                case ValidationExceptionReason.MinimumValueExceeded:
                    return "Minimalwert überschritten";
                case ValidationExceptionReason.Missing:
                    return "ungültiger wert";
                case ValidationExceptionReason.LoginFailed:
                    return "Benutzername / Passwort falsch";
                default:
                    throw new ArgumentOutOfRangeException("reason", reason, null);
            }
        }

        public override HttpStatusCode StatusCode => HttpStatusCode.BadRequest;

        [DataMember]
        public List<ValidationExceptionEntry> Entries { get; set; }

        /// <summary>
        /// The list must exist before AddEntry runs, because AddEntry appends to Entries; further
        /// entries can be appended after construction the same way.
        /// </summary>
        public ValidationException(string field, ValidationExceptionReason reason, HttpContext context, string value = null)
            : base("Validation Fehler", context)
        {
            Entries = new List<ValidationExceptionEntry>();
            AddEntry(field, reason, value);
        }

        /// <summary>
        /// Calling with no entries gives an empty list; passing an explicit null array makes the
        /// foreach throw NullReferenceException.
        /// </summary>
        public ValidationException(HttpContext context, params ValidationExceptionEntry[] entries):base("Validation Fehler", context)
        {
            Entries = new List<ValidationExceptionEntry>();
            foreach (var entry in entries)
            {
                Entries.Add(entry);
            }
        }

        /// <summary>
        /// Duplicates are not checked, so the same field can appear several times; value defaults
        /// to null, leaving MatchingValue empty in the output.
        /// </summary>
        public void AddEntry(string field, ValidationExceptionReason reason, string value = null)
        {
            Entries.Add(new ValidationExceptionEntry
            {
                FieldName = field,
                Reason = reason,
                MatchingValue = value
            });
        }
    }
}
