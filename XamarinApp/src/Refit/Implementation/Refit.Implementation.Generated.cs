/*
 * Implements the app's service interfaces (errors, login, logs, proveedor, reports, road map) as
 * private classes nested in Generated that turn interface calls into HTTP requests through Refit.
 * Every method boxes its arguments in declared order into an object array, asks the
 * IRequestBuilder for the delegate matching its method name and parameter-type array, invokes it
 * with the class's HttpClient, casts the result to its declared Task type and awaits it without
 * returning to the captured context. Instance state is only the HttpClient and IRequestBuilder set
 * by each constructor; the Type arrays are static and shared. Each method appears twice, public
 * and explicit, with matching bodies but separate arrays.
 */
namespace Refit.Implementation
{
    /// <summary>
    /// Holds one nested client class per service interface and nothing else. DebuggerNonUserCode
    /// makes the debugger step over these bodies while Just My Code is on, ExcludeFromCodeCoverage
    /// keeps them out of coverage results, and EditorBrowsable(Never) hides them from IntelliSense.
    /// None of these attributes changes what the methods do at run time, so a breakpoint in a
    /// calling view model is the easier place to watch a request start.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::XamarinAppRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    static class GeneratedXamarinApp // the name Refit looks the clients up by: Generated + assembly name
    {
        /// <summary>
        /// Client for IErroresService, whose single operation posts an ErrorRequest together with
        /// an access token and hands back the response as a string. The class has no access
        /// modifier, so it is private to Generated and code elsewhere can hold it only as
        /// IErroresService. Calls through that interface land on the explicit implementation at the
        /// end of the class rather than on the public method.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesInterfacesIErroresService : global::XamarinApp.Services.Interfaces.IErroresService
        {
            /// <summary>
            /// Supplies the delegate that turns an argument array into an HTTP call, keyed by
            /// method name and parameter-type list. Every method in this class goes through it, so
            /// whatever settings the builder was created with apply to each request sent from here.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            /// <summary>
            /// HttpClient handed to each request delegate as its first argument. Base address,
            /// default headers and handlers all come from how this client was set up before
            /// reaching the constructor; nothing in this class reads or changes them.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Parameter-type signature for the public subirError: a string followed by an
            /// ErrorRequest. Together with the name literal it tells the request builder which
            /// interface method to describe, so its count and order must match the arguments array
            /// built in the method, entry for entry.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.ErrorRequest)
            };
            /// <summary>
            /// Same contents as the array above but read only by the explicit
            /// IErroresService.subirError. The two arrays are separate objects, so a change to the
            /// method's parameters has to be made in both of them.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.ErrorRequest)
            };
            /// <summary>
            /// Stores the two collaborators and does no other work. No request is built or sent
            /// until a method is called, so a misconfigured builder or client first shows up on the
            /// first call rather than at construction.
            /// </summary>
            public XamarinAppServicesInterfacesIErroresService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Both assignments are plain stores with no null check. A null client or builder
                // only fails when a method first uses it, and because the methods are async that
                // failure is stored in the task they return instead of being thrown at the call.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Public twin of IErroresService.subirError. Code outside Generated cannot name this
            /// private class, so callers reach the explicit implementation below instead. The two
            /// bodies must stay in step, with the same name literal, argument order and cast, or
            /// the request sent would depend on the reference type used for the call.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> subirError(string accessToken, global::XamarinApp.Models.Requests.ErrorRequest error)
            {
                // Arguments are boxed into an object array in declaration order: index 0 is the
                // token and index 1 the ErrorRequest. The request builder reads them by position,
                // so reordering this array without reordering the type array and the interface
                // parameters would put the token where the body is expected.
                var arguments = new object[] { accessToken, error };
                // Looks the request delegate up by the literal method name plus
                // ______typeParameters. The compiler does not check the string, so renaming the
                // interface method without updating this literal makes the lookup fail at run time
                // rather than at build time. The lookup is repeated on every call, because nothing
                // in this class keeps the delegate.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("subirError", ______typeParameters);
                // Invokes the delegate with the client and arguments and casts the returned object
                // to Task<string>. If the interface ever declares a different return type, the
                // cast throws InvalidCastException, which the async method stores in its returned
                // task rather than throwing at the call site.
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                // ConfigureAwait(false) lets the rest of this method run without posting back to
                // the UI synchronization context. A caller's own await still resumes on its
                // context unless it also uses ConfigureAwait(false). Failures of the HTTP call,
                // such as Refit's ApiException for a non-success status or a transport error,
                // propagate through this await unchanged because nothing here catches them.
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit IErroresService.subirError, the entry point for every call made through the
            /// interface. Its body mirrors the public version step for step. Example:
            /// subirError(token, err) on an IErroresService variable lands here, builds { token,
            /// err }, asks for the "subirError" delegate with { string, ErrorRequest } and returns
            /// the response text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.IErroresService.subirError(string accessToken, global::XamarinApp.Models.Requests.ErrorRequest error)
            {
                var arguments = new object[] { accessToken, error };
                // Reads ______typeParameters0 rather than the public method's array. The contents
                // are equal, so both paths resolve to the same interface method and send the same
                // request.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("subirError", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }

        /// <summary>
        /// Client for ILoginServiceAPI: two sign-in calls that take a LoginRequest and return a
        /// LoginResponse, a token refresh returning a string, a parameterless probar,
        /// getRefreshTime returning an int for a token, and CheckVersion returning a bool for a
        /// token and user name. Unlike the other clients, four of its six operations take no
        /// access-token argument. The class is private to Generated, so its explicit
        /// implementations serve every call through the interface.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesILoginServiceAPI : global::XamarinApp.Services.ILoginServiceAPI
        {
            /// <summary>
            /// Shared by all six operations in both sets of implementations. Each call asks it
            /// afresh for a delegate, so the login requests are built under the same builder
            /// settings as any other call made with this builder.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            /// <summary>
            /// Used without a token argument by authenticate, authenticateProveedor,
            /// refreshAccessToken and probar. Only the LoginRequest or RefreshTokenRequest object,
            /// or nothing at all for probar, is passed to the builder alongside this client.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Signature for the public authenticate: one LoginRequest. The identical
            /// ______typeParameters0 serves authenticateProveedor, so those two operations share a
            /// parameter list and are told apart only by the name literal passed to the builder.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.LoginRequest)
            };
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.LoginRequest)
            };
            /// <summary>
            /// A single RefreshTokenRequest, used by the public refreshAccessToken. It is the only
            /// RefreshTokenRequest signature on the public side of this class.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.Requests.RefreshTokenRequest)
            };
            /// <summary>
            /// A single string, the token passed to getRefreshTime. probar needs no array at all,
            /// which is why this numbering skips from refreshAccessToken straight to
            /// getRefreshTime.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]
            {
                typeof(string)
            };
            /// <summary>
            /// Two strings for CheckVersion, token then usuario. Both entries are typeof(string),
            /// so the lookup cannot notice if the two values are swapped in the arguments array;
            /// only their positions keep them apart.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            /// <summary>
            /// From here to ______typeParameters8 the arrays repeat ______typeParameters through
            /// ______typeParameters3 in the same order for the explicit implementations. probar
            /// uses Array.Empty&lt;Type&gt;() on both sides, so each side has five arrays for six
            /// methods.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.LoginRequest)
            };
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.LoginRequest)
            };
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]
            {
                typeof(global::XamarinApp.Models.Requests.RefreshTokenRequest)
            };
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            /// <summary>
            /// Keeps the client and builder for later calls and sends nothing itself. The login
            /// class is built the same way as every other client here, with no extra setup for the
            /// unauthenticated calls.
            /// </summary>
            public XamarinAppServicesILoginServiceAPI(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Sends the LoginRequest as the only argument and casts the result to
            /// Task&lt;LoginResponse&gt;. The delegate's task has to yield that type; the awaited
            /// LoginResponse is returned exactly as received, with no check for null.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse> authenticate(global::XamarinApp.Models.LoginRequest request)
            {
                var arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("authenticate", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Same shape as authenticate, one LoginRequest in and a LoginResponse out, but the
            /// literal "authenticateProveedor" selects a different interface method. Copying the
            /// authenticate body here without changing the string would send the driver sign-in
            /// instead.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse> authenticateProveedor(global::XamarinApp.Models.LoginRequest request)
            {
                var arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("authenticateProveedor", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Passes the RefreshTokenRequest and casts to Task&lt;string&gt;. With a string result
            /// Refit hands back the raw response text without deserializing it, so any quoting or
            /// wrapping the server adds stays in the returned value.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> refreshAccessToken(global::XamarinApp.Models.Requests.RefreshTokenRequest refreshToken)
            {
                var arguments = new object[] { refreshToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("refreshAccessToken", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Takes no arguments, so the object array is empty. Refit then describes a call with
            /// nothing to bind.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> probar()
            {
                var arguments = new object[] {  };
                // Array.Empty<Type>() describes a zero-parameter signature, which is how the
                // builder matches probar without a static array of its own; the shared empty
                // instance costs no allocation per call.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("probar", global::System.Array.Empty<global::System.Type>());
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends only the token and casts to Task&lt;int&gt;, so the response body has to
            /// deserialize as an integer. Example: a body of 300 yields 300. The value is passed up
            /// unchanged, with no range check.
            /// </summary>
            public async global::System.Threading.Tasks.Task<int> getRefreshTime(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getRefreshTime", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<int>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Boxes { token, usuario } against ______typeParameters3 and expects a bool. Because
            /// both parameters are strings, a call written as CheckVersion(usuario, token) compiles
            /// and matches the lookup, yet sends each value in the other's place.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> CheckVersion(string accessToken, string usuario)
            {
                var arguments = new object[] { accessToken, usuario };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CheckVersion", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface entry for authenticate, reading ______typeParameters4, the explicit-side
            /// copy of ______typeParameters. Every explicit method in this class maps the public
            /// side's unnumbered array to 4 and array k to k+5.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse> global::XamarinApp.Services.ILoginServiceAPI.authenticate(global::XamarinApp.Models.LoginRequest request)
            {
                var arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("authenticate", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit authenticateProveedor with ______typeParameters5 (0 + 5). Like its public
            /// twin it carries no token, only the LoginRequest at index 0.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse> global::XamarinApp.Services.ILoginServiceAPI.authenticateProveedor(global::XamarinApp.Models.LoginRequest request)
            {
                var arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("authenticateProveedor", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.LoginResponse>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit refreshAccessToken with ______typeParameters6 (1 + 5). The refreshed value
            /// reaches interface callers as unparsed text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.ILoginServiceAPI.refreshAccessToken(global::XamarinApp.Models.Requests.RefreshTokenRequest refreshToken)
            {
                var arguments = new object[] { refreshToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("refreshAccessToken", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit probar. It shares the empty type list with the public version, because an
            /// empty signature needs no separate array.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.ILoginServiceAPI.probar()
            {
                var arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("probar", global::System.Array.Empty<global::System.Type>());
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit getRefreshTime with ______typeParameters7 (2 + 5). Example: a body of 300
            /// returns 300 through the interface, as it does through the public method.
            /// </summary>
            async global::System.Threading.Tasks.Task<int> global::XamarinApp.Services.ILoginServiceAPI.getRefreshTime(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getRefreshTime", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<int>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Explicit CheckVersion with ______typeParameters8 (3 + 5), holding { string, string
            /// }. Token stays at index 0 and usuario at index 1, mirroring the public body.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.ILoginServiceAPI.CheckVersion(string accessToken, string usuario)
            {
                var arguments = new object[] { accessToken, usuario };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CheckVersion", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }

        /// <summary>
        /// Client for ILogServiceAPI, the largest interface here, with thirty operations covering
        /// work-day records, service and stoppage logs, Jornada start and end details and
        /// configuration, RegistroDesglose and RegistroHMD records, service booking, parking spots,
        /// ConteoEntrada counts, support data, question sets and an BeldeLixRequest. Every
        /// operation takes a token string first. Writes return the response text, the question and
        /// BeldeLix sends return bool, and reads return a List or a Pregunta array.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesInterfacesILogServiceAPI : global::XamarinApp.Services.Interfaces.ILogServiceAPI
        {
            /// <summary>
            /// The one builder behind all sixty method bodies in this class. Each body passes it a
            /// different name literal, and for several methods that literal is the only thing that
            /// differs from a neighbour.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Signature for logWorkDay: token plus WorkDayRequest. The public arrays run from this
            /// unnumbered one through ______typeParameters28, one per interface method, in the
            /// interface's order.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.WorkDayRequest)
            };
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ServiceLog)
            };
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.StoppageLogRequest)
            };
            /// <summary>
            /// The five-part signature { string, long, long, long, long } shared by getServiceLogs
            /// and getStoppageLogs, with idConductor, year, month and day as longs. Four entries of
            /// one type mean the type check cannot catch a reordering of those four values.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long),
                typeof(long),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long),
                typeof(long),
                typeof(long)
            };
            /// <summary>
            /// { string, long } for getBeforeWorkDayLog. ______typeParameters5 and 6 that follow
            /// are identical, because the three work-day reads keyed by idConductor share one
            /// signature.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// { string, long, long } for getWorkDayLogs, whose two longs are idConductor and then
            /// Estado.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long)
            };
            /// <summary>
            /// A single string for getConfiguracionGeneral. Several token-only reads in this class,
            /// including getJornadaFinConf, getJornadaInicioConf and getSupportData, have arrays
            /// equal to this one.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters13 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle)
            };
            static readonly global::System.Type[] ______typeParameters14 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroHMD)
            };
            static readonly global::System.Type[] ______typeParameters15 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle)
            };
            static readonly global::System.Type[] ______typeParameters16 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters17 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroDesglose)
            };
            static readonly global::System.Type[] ______typeParameters18 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters19 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.PlazaParkingRequest)
            };
            /// <summary>
            /// { string, string } for getPlazaParking, where the second string is parte. It is the
            /// only public signature in this class with two strings.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters20 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters21 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ConteoEntrada)
            };
            static readonly global::System.Type[] ______typeParameters22 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters23 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters24 = new global::System.Type[]
            {
                typeof(string)
            };
            /// <summary>
            /// { string, Pregunta[] } for enviarPreguntasFinJornada. The array type itself is the
            /// signature entry, so passing a List&lt;Pregunta&gt; would not match it.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters25 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Pregunta[])
            };
            static readonly global::System.Type[] ______typeParameters26 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters27 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Pregunta[])
            };
            /// <summary>
            /// { string, BeldeLixRequest }, the last public-side array.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters28 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.BeldeLixRequest)
            };
            /// <summary>
            /// Explicit-side arrays start here. They pair the unnumbered array with
            /// ______typeParameters29 and array k with k+30, so getServiceLogs moves from
            /// ______typeParameters2 to 32 and enviarBeldeLix from 28 to 58.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters29 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.WorkDayRequest)
            };
            static readonly global::System.Type[] ______typeParameters30 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ServiceLog)
            };
            static readonly global::System.Type[] ______typeParameters31 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.StoppageLogRequest)
            };
            static readonly global::System.Type[] ______typeParameters32 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long),
                typeof(long),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters33 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long),
                typeof(long),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters34 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters35 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters36 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters37 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters38 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters39 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters40 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters41 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters42 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters43 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle)
            };
            static readonly global::System.Type[] ______typeParameters44 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroHMD)
            };
            static readonly global::System.Type[] ______typeParameters45 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle)
            };
            static readonly global::System.Type[] ______typeParameters46 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters47 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroDesglose)
            };
            static readonly global::System.Type[] ______typeParameters48 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters49 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.PlazaParkingRequest)
            };
            static readonly global::System.Type[] ______typeParameters50 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters51 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ConteoEntrada)
            };
            static readonly global::System.Type[] ______typeParameters52 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters53 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters54 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters55 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Pregunta[])
            };
            static readonly global::System.Type[] ______typeParameters56 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters57 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Pregunta[])
            };
            static readonly global::System.Type[] ______typeParameters58 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.BeldeLixRequest)
            };
            /// <summary>
            /// Stores the client and builder. All thirty operations on both sides depend on these
            /// two fields and on nothing else from the instance.
            /// </summary>
            public XamarinAppServicesInterfacesILogServiceAPI(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Posts a WorkDayRequest with the token and returns the response text.
            /// getBeforeWorkDayLog, getLastWorkDayLog, getLastStartedWorkDayLog and getWorkDayLogs
            /// return lists of this same type, so a change to its shape affects the write here and
            /// all four reads.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> logWorkDay(string accessToken, global::XamarinApp.Models.Requests.WorkDayRequest workDayRequest)
            {
                var arguments = new object[] { accessToken, workDayRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logWorkDay", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends a ServiceLog at index 1. getServiceLogs, and in the proveedor client
            /// GetServiceLogsProveedor and LogServiceProveedor, use the same model, so a change to
            /// ServiceLog reaches both the driver and the proveedor calls.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> logService(string accessToken, global::XamarinApp.Models.Logs.ServiceLog serviceLog)
            {
                var arguments = new object[] { accessToken, serviceLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logService", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Writes use StoppageLogRequest, while getStoppageLogs reads back StoppageLog, a
            /// different type. A field added to one is not present in the other unless it is added
            /// there as well.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> logStoppage(string accessToken, global::XamarinApp.Models.Logs.StoppageLogRequest stoppageLog)
            {
                var arguments = new object[] { accessToken, stoppageLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logStoppage", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Packs the token and four longs: idConductor, year, month and day. int values passed
            /// by a caller are widened to long before boxing, so the array holds Int64 values that
            /// match typeof(long). Example: idConductor 42 becomes the boxed long 42 at index 1.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>> getServiceLogs(string accessToken, long idConductor, long year, long month, long day)
            {
                var arguments = new object[] { accessToken, idConductor, year, month, day };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getServiceLogs", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Same five-part signature as getServiceLogs, with an identical array of its own. The
            /// name literal alone separates the two lookups. The List&lt;StoppageLog&gt; result is
            /// returned without any check for null or emptiness.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>> getStoppageLogs(string accessToken, long idConductor, long year, long month, long day)
            {
                var arguments = new object[] { accessToken, idConductor, year, month, day };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getStoppageLogs", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Takes the token and one long idConductor and returns a list rather than a single
            /// WorkDayRequest. A caller wanting one record picks it from the list and handles the
            /// empty case itself.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> getBeforeWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getBeforeWorkDayLog", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Three methods share the (string, long) signature and List&lt;WorkDayRequest&gt;
            /// result. The literal name is all that picks this interface method, so copying a body
            /// between them without changing the string would send the other request.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> getLastWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastWorkDayLog", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Third of the (string, long) work-day reads; ______typeParameters6 equals arrays 4
            /// and 5 entry for entry. Example: (token, 42) builds { token, 42L }.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> getLastStartedWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastStartedWorkDayLog", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Adds a long Estado after idConductor. Both are long, so swapping them in the
            /// arguments array would still match typeof(long) twice and send each value in the
            /// other's place. Example: (token, 42, 1) builds { token, 42L, 1L }.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> getWorkDayLogs(string accesToken, long idConductor, long Estado)
            {
                var arguments = new object[] { accesToken, idConductor, Estado };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getWorkDayLogs", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read returning List&lt;ConfiguracionGeneral&gt;. No filtering happens
            /// here, so any choice among the entries is left to the caller.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.ConfiguracionGeneral>> getConfiguracionGeneral(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getConfiguracionGeneral", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.ConfiguracionGeneral>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Reads JornadaFinDetalle entries for one idConductor as a list. logJornadaFinDetalle
            /// posts the same type, making this the read side of that write.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle>> getLastJornadaFinDetalle(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastJornadaFinDetalle", ______typeParameters9);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Counterpart for JornadaInicioDetalle, the type logJornadaInicioDetalle posts. Arrays
            /// 9 and 10 are equal, so only the name literal and the cast target separate this
            /// lookup from the Fin one.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle>> getLastJornadaInicioDetalle(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastJornadaInicioDetalle", ______typeParameters10);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read of JornadaFinConf entries. It and getJornadaInicioConf differ only
            /// in their name literals and cast targets.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinConf>> getJornadaFinConf(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getJornadaFinConf", ______typeParameters11);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinConf>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Casts to Task&lt;List&lt;JornadaInicioConf&gt;&gt;. The delegate returns object, so
            /// if this cast and the interface's return type drift apart, the mismatch appears as
            /// InvalidCastException on await rather than as a compile error.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioConf>> getJornadaInicioConf(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getJornadaInicioConf", ______typeParameters12);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioConf>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts one JornadaInicioDetalle and returns the raw response text. Any id or status
            /// the server sends back has to be parsed by the caller.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> logJornadaInicioDetalle(string accesToken, global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle jornadaInicioDetalle)
            {
                var arguments = new object[] { accesToken, jornadaInicioDetalle };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logJornadaInicioDetalle", ______typeParameters13);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// The parameter and its type share the name RegistroHMD. The argument array carries
            /// the caller's RegistroHMD object at index 1, and the string result is the unparsed
            /// body.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> registroHMD(string accesToken, global::XamarinApp.Models.RegistroHMD registroHMD)
            {
                var arguments = new object[] { accesToken, registroHMD };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("registroHMD", ______typeParameters14);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Write side for JornadaFinDetalle, read back through getLastJornadaFinDetalle. The
            /// token travels at index 0 exactly as it does in that read.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> logJornadaFinDetalle(string accesToken, global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle jornadaFinDetalle)
            {
                var arguments = new object[] { accesToken, jornadaFinDetalle };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logJornadaFinDetalle", ______typeParameters15);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Looks up RegistroDesglose entries by idCabecera, a single long. The proveedor
            /// client's GetRegistrosProveedor returns the same type keyed by an IdAlbaranCabecera
            /// instead.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>> getRegistros(string accesToken, long idCabecera)
            {
                var arguments = new object[] { accesToken, idCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getRegistros", ______typeParameters16);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts one RegistroDesglose. RegistraDesgloseProveedor in the proveedor client has
            /// the identical (string, RegistroDesglose) signature and string result, so only the
            /// client class and the name literal decide which interface method is called.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> registraDesglose(string accesToken, global::XamarinApp.Models.RegistroDesglose registro)
            {
                var arguments = new object[] { accesToken, registro };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("registraDesglose", ______typeParameters17);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends only an id: serviceId is a long boxed at index 1, and nothing else about the
            /// booking goes with it. Example: assignServiceBooking(token, 1234) builds { token,
            /// 1234L } and returns the response text.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> assignServiceBooking(string accesToken, long serviceId)
            {
                var arguments = new object[] { accesToken, serviceId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("assignServiceBooking", ______typeParameters18);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Writes a PlazaParkingRequest. getPlazaParking returns a list of the same type, so
            /// one model serves both as the request and as the read result.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> setPlazaParking(string accesToken, global::XamarinApp.Models.Requests.PlazaParkingRequest plazaParking)
            {
                var arguments = new object[] { accesToken, plazaParking };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setPlazaParking", ______typeParameters19);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Keyed by parte, a string rather than a numeric id, which gives the (string, string)
            /// signature. Token and parte cannot be told apart by type, so their positions in the
            /// arguments array are what keep them apart.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.PlazaParkingRequest>> getPlazaParking(string accesToken, string parte)
            {
                var arguments = new object[] { accesToken, parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPlazaParking", ______typeParameters20);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.PlazaParkingRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts one ConteoEntrada; getConteos reads the same type back for an
            /// idAlbaranCabecera.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> setConteoEntrada(string accesToken, global::XamarinApp.Models.Logs.ConteoEntrada conteo)
            {
                var arguments = new object[] { accesToken, conteo };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setConteoEntrada", ______typeParameters21);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Long idAlbaranCabecera at index 1. Returns List&lt;ConteoEntrada&gt; exactly as the
            /// delegate's task produces it, with no sorting here.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ConteoEntrada>> getConteos(string accesToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accesToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getConteos", ______typeParameters22);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ConteoEntrada>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read of SupportData entries. The token is the only argument, so the
            /// single-entry string array describes the whole signature.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.SupportData>> getSupportData(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getSupportData", ______typeParameters23);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.SupportData>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns a Pregunta array rather than a List; only this and getPreguntasInicioJornada
            /// do so among the reads here. The array is handed back as received, so a caller that
            /// fills in answers works on that same instance.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]> getPreguntasFinJornada(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPreguntasFinJornada", ______typeParameters24);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends the whole Pregunta array as one argument and expects a bool. The array is
            /// passed in at whatever length the caller gives, including zero, since nothing here
            /// checks it.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> enviarPreguntasFinJornada(string accesToken, global::XamarinApp.Models.Pregunta[] request)
            {
                var arguments = new object[] { accesToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarPreguntasFinJornada", ______typeParameters25);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// The token parameter is named bearerToken here but is still the first string, typed
            /// like accesToken elsewhere. Parameter names do not enter the type array, so the
            /// different name changes nothing in the lookup.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]> getPreguntasInicioJornada(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPreguntasInicioJornada", ______typeParameters26);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Start-of-day counterpart of enviarPreguntasFinJornada, with the same (string,
            /// Pregunta[]) signature and bool result. Arrays 25 and 27 are equal, so the name
            /// literal is the only difference between the two lookups.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> enviarPreguntasInicioJornada(string bearerToken, global::XamarinApp.Models.Pregunta[] request)
            {
                var arguments = new object[] { bearerToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarPreguntasInicioJornada", ______typeParameters27);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Last public operation: posts an BeldeLixRequest and casts to Task&lt;bool&gt;, so
            /// the body must deserialize to a boolean. The result is returned without inspection,
            /// leaving a false value for the caller to act on.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> enviarBeldeLix(string bearerToken, global::XamarinApp.Models.Requests.BeldeLixRequest request)
            {
                var arguments = new object[] { bearerToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarBeldeLix", ______typeParameters28);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface entry for logWorkDay, reached by every caller holding ILogServiceAPI. It
            /// uses ______typeParameters29, the explicit-side copy of the public method's
            /// unnumbered array; each explicit method below likewise uses the public array number
            /// plus thirty.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.logWorkDay(string accessToken, global::XamarinApp.Models.Requests.WorkDayRequest workDayRequest)
            {
                var arguments = new object[] { accessToken, workDayRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logWorkDay", ______typeParameters29);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Reads ______typeParameters30. Example: logService(token, log) through the interface
            /// yields arguments { token, log } and the lookup key ("logService", { string,
            /// ServiceLog }).
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.logService(string accessToken, global::XamarinApp.Models.Logs.ServiceLog serviceLog)
            {
                var arguments = new object[] { accessToken, serviceLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logService", ______typeParameters30);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Uses ______typeParameters31 for the StoppageLogRequest write. The string result is
            /// the server's response text, passed up unchanged.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.logStoppage(string accessToken, global::XamarinApp.Models.Logs.StoppageLogRequest stoppageLog)
            {
                var arguments = new object[] { accessToken, stoppageLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logStoppage", ______typeParameters31);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Worked mapping: public getServiceLogs uses ______typeParameters2 and this one
            /// ______typeParameters32 (2 + 30). Both hold { string, long, long, long, long }, so
            /// the two paths resolve to the same interface method.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getServiceLogs(string accessToken, long idConductor, long year, long month, long day)
            {
                var arguments = new object[] { accessToken, idConductor, year, month, day };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getServiceLogs", ______typeParameters32);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Uses ______typeParameters33. The resulting List&lt;StoppageLog&gt; is returned
            /// unchanged, with no sorting or filtering by the year, month and day it was asked for.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getStoppageLogs(string accessToken, long idConductor, long year, long month, long day)
            {
                var arguments = new object[] { accessToken, idConductor, year, month, day };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getStoppageLogs", ______typeParameters33);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface path for getBeforeWorkDayLog with ______typeParameters34. The token
            /// parameter is spelled accesToken as in the public twin, and it is still just the
            /// first string argument.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getBeforeWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getBeforeWorkDayLog", ______typeParameters34);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters35. It has the same (string, long) key shape as its neighbours
            /// and is distinguished only by the literal "getLastWorkDayLog".
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getLastWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastWorkDayLog", ______typeParameters35);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters36 for the last-started read. An idConductor of 0 is boxed and
            /// sent like any other value, since nothing here validates it.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getLastStartedWorkDayLog(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastStartedWorkDayLog", ______typeParameters36);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Three-value call through the interface, with ______typeParameters37 holding {
            /// string, long, long }. Estado keeps its place at index 2.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getWorkDayLogs(string accesToken, long idConductor, long Estado)
            {
                var arguments = new object[] { accesToken, idConductor, Estado };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getWorkDayLogs", ______typeParameters37);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.WorkDayRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Configuration read through the interface with ______typeParameters38. The task is
            /// awaited here and the list is returned as the same object, not a copy.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.ConfiguracionGeneral>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getConfiguracionGeneral(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getConfiguracionGeneral", ______typeParameters38);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.ConfiguracionGeneral>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters39. Returns the JornadaFinDetalle list for the given idConductor
            /// exactly as the request delegate produces it.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getLastJornadaFinDetalle(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastJornadaFinDetalle", ______typeParameters39);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters40 for JornadaInicioDetalle. Apart from the cast target and the
            /// name literal it has the same shape as the previous method.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getLastJornadaInicioDetalle(string accesToken, long idConductor)
            {
                var arguments = new object[] { accesToken, idConductor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getLastJornadaInicioDetalle", ______typeParameters40);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters41, a single string. The JornadaFinConf list is returned as
            /// received.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinConf>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getJornadaFinConf(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getJornadaFinConf", ______typeParameters41);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaFinConf>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters42, casting to Task&lt;List&lt;JornadaInicioConf&gt;&gt;. A
            /// change to the interface's return type for this method has to be made in this cast as
            /// well as in the public twin's.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioConf>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getJornadaInicioConf(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getJornadaInicioConf", ______typeParameters42);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.WorkDay.JornadaInicioConf>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface write for JornadaInicioDetalle via ______typeParameters43. Exceptions from
            /// the request, including failures to serialize the body, surface when the caller
            /// awaits.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.logJornadaInicioDetalle(string accesToken, global::XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle jornadaInicioDetalle)
            {
                var arguments = new object[] { accesToken, jornadaInicioDetalle };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logJornadaInicioDetalle", ______typeParameters43);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters44. The caller's own RegistroHMD instance goes into the
            /// arguments array at index 1.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.registroHMD(string accesToken, global::XamarinApp.Models.RegistroHMD registroHMD)
            {
                var arguments = new object[] { accesToken, registroHMD };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("registroHMD", ______typeParameters44);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters45 for the JornadaFinDetalle write, returning the response as
            /// text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.logJornadaFinDetalle(string accesToken, global::XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle jornadaFinDetalle)
            {
                var arguments = new object[] { accesToken, jornadaFinDetalle };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("logJornadaFinDetalle", ______typeParameters45);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters46. idCabecera is the only long, boxed at index 1.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getRegistros(string accesToken, long idCabecera)
            {
                var arguments = new object[] { accesToken, idCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getRegistros", ______typeParameters46);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters47. RegistroDesglose post through the interface; the model is
            /// the same one getRegistros returns in its list.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.registraDesglose(string accesToken, global::XamarinApp.Models.RegistroDesglose registro)
            {
                var arguments = new object[] { accesToken, registro };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("registraDesglose", ______typeParameters47);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters48. assignServiceBooking(token, 1234) through the interface
            /// builds { token, 1234L } and returns the response text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.assignServiceBooking(string accesToken, long serviceId)
            {
                var arguments = new object[] { accesToken, serviceId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("assignServiceBooking", ______typeParameters48);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters49 for the PlazaParkingRequest write. The request object goes in
            /// at index 1 as the caller passed it.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.setPlazaParking(string accesToken, global::XamarinApp.Models.Requests.PlazaParkingRequest plazaParking)
            {
                var arguments = new object[] { accesToken, plazaParking };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setPlazaParking", ______typeParameters49);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters50 is { string, string }. A swapped token and parte would still
            /// match the lookup, so the argument order is all that keeps the two values in their
            /// places.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.PlazaParkingRequest>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getPlazaParking(string accesToken, string parte)
            {
                var arguments = new object[] { accesToken, parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPlazaParking", ______typeParameters50);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Requests.PlazaParkingRequest>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters51 for the ConteoEntrada write through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.ILogServiceAPI.setConteoEntrada(string accesToken, global::XamarinApp.Models.Logs.ConteoEntrada conteo)
            {
                var arguments = new object[] { accesToken, conteo };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setConteoEntrada", ______typeParameters51);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters52. Reads the counts for one idAlbaranCabecera and returns them
            /// as a list.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ConteoEntrada>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getConteos(string accesToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accesToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getConteos", ______typeParameters52);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ConteoEntrada>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters53. Token-only read of the SupportData list.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.SupportData>> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getSupportData(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getSupportData", ______typeParameters53);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.SupportData>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters54. Returns the Pregunta array for the end-of-day questions as
            /// delivered.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getPreguntasFinJornada(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPreguntasFinJornada", ______typeParameters54);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters55. The bool result from sending the end-of-day answers is
            /// passed up unchanged.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.Interfaces.ILogServiceAPI.enviarPreguntasFinJornada(string accesToken, global::XamarinApp.Models.Pregunta[] request)
            {
                var arguments = new object[] { accesToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarPreguntasFinJornada", ______typeParameters55);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters56. Start-of-day questions read through the interface, with the
            /// token named bearerToken.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]> global::XamarinApp.Services.Interfaces.ILogServiceAPI.getPreguntasInicioJornada(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getPreguntasInicioJornada", ______typeParameters56);
                var ______task = (global::System.Threading.Tasks.Task<global::XamarinApp.Models.Pregunta[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters57. The answered Pregunta array is sent back as a single
            /// argument.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.Interfaces.ILogServiceAPI.enviarPreguntasInicioJornada(string bearerToken, global::XamarinApp.Models.Pregunta[] request)
            {
                var arguments = new object[] { bearerToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarPreguntasInicioJornada", ______typeParameters57);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters58, the last of the sixty arrays in this class. Posts the
            /// BeldeLixRequest and returns a bool.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.Interfaces.ILogServiceAPI.enviarBeldeLix(string bearerToken, global::XamarinApp.Models.Requests.BeldeLixRequest request)
            {
                var arguments = new object[] { bearerToken, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("enviarBeldeLix", ______typeParameters58);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }

        /// <summary>
        /// Client for IProveedorService: three token-only reads of service logs, services and
        /// stoppage logs, a RegistroDesglose read by IdAlbaranCabecera, and posts of a ServiceLog,
        /// a StoppageLogRequest and a RegistroDesglose. The models are the same ones the log client
        /// uses. Unlike the log client's getServiceLogs and getStoppageLogs, the list reads here
        /// take no driver id or date values, only the token.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesInterfacesIProveedorService : global::XamarinApp.Services.Interfaces.IProveedorService
        {
            /// <summary>
            /// Builder consulted by all fourteen bodies in this class. Its lookups use the
            /// proveedor method names, so none of its calls can reach a log-client method even
            /// where the signatures are identical.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// This array and ______typeParameters0 and 1 that follow are equal, each a single
            /// string. GetServiceLogsProveedor, GetServicesProveedor and GetStoppageLogsProveedor
            /// are therefore told apart only by their name literals and cast targets.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]
            {
                typeof(string)
            };
            /// <summary>
            /// { string, long } for GetRegistrosProveedor, whose long is IdAlbaranCabecera.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ServiceLog)
            };
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.StoppageLogRequest)
            };
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroDesglose)
            };
            /// <summary>
            /// Explicit-side arrays start here. ______typeParameters6 pairs with the unnumbered
            /// first array and array k with k+7, so GetRegistrosProveedor's ______typeParameters2
            /// becomes ______typeParameters9.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.ServiceLog)
            };
            static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Logs.StoppageLogRequest)
            };
            static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.RegistroDesglose)
            };
            /// <summary>
            /// Stores the client and builder and sends nothing. Every proveedor call depends on
            /// these two fields being the ones set up for this service.
            /// </summary>
            public XamarinAppServicesInterfacesIProveedorService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Token-only read that casts to Task&lt;List&lt;ServiceLog&gt;&gt;. The list comes
            /// back as the delegate produced it; there are no date or driver arguments to narrow it
            /// here.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>> GetServiceLogsProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServiceLogsProveedor", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns List&lt;Service&gt; for the token. Service is also the element type that
            /// ActualizarAvisoConductores sends in the road-map client.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Service>> GetServicesProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServicesProveedor", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Service>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read of StoppageLog entries. Its one-string signature is identical to the
            /// previous two, so the name literal "GetStoppageLogsProveedor" is what selects it.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>> GetStoppageLogsProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStoppageLogsProveedor", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Boxes IdAlbaranCabecera as a long at index 1. Example: (token, 77) builds { token,
            /// 77L } against { string, long }.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>> GetRegistrosProveedor(string accessToken, long IdAlbaranCabecera)
            {
                var arguments = new object[] { accessToken, IdAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetRegistrosProveedor", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts a ServiceLog and returns the response text. It has the same signature as the
            /// log client's logService; the two differ only by class and name literal.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> LogServiceProveedor(string accessToken, global::XamarinApp.Models.Logs.ServiceLog serviceLog)
            {
                var arguments = new object[] { accessToken, serviceLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LogServiceProveedor", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts a StoppageLogRequest; the read side, GetStoppageLogsProveedor, returns
            /// StoppageLog, a different type.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> LogStoppageProveedor(string accessToken, global::XamarinApp.Models.Logs.StoppageLogRequest stoppageLog)
            {
                var arguments = new object[] { accessToken, stoppageLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LogStoppageProveedor", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts a RegistroDesglose with the token, spelled accesToken here, at index 0, and
            /// returns the response text.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> RegistraDesgloseProveedor(string accesToken, global::XamarinApp.Models.RegistroDesglose registro)
            {
                var arguments = new object[] { accesToken, registro };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RegistraDesgloseProveedor", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface entry for GetServiceLogsProveedor with ______typeParameters6. Every caller
            /// holding IProveedorService arrives at this method and the explicit ones below it.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>> global::XamarinApp.Services.Interfaces.IProveedorService.GetServiceLogsProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServiceLogsProveedor", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.ServiceLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters7 (0 + 7). Returns the List&lt;Service&gt; as received.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Service>> global::XamarinApp.Services.Interfaces.IProveedorService.GetServicesProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServicesProveedor", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Service>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters8 (1 + 7). It is the third equal single-string array on this
            /// side, so the name literal again decides the lookup.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>> global::XamarinApp.Services.Interfaces.IProveedorService.GetStoppageLogsProveedor(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStoppageLogsProveedor", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Logs.StoppageLog>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters9 (2 + 7). Example: IdAlbaranCabecera 77 is boxed as 77L at
            /// index 1.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>> global::XamarinApp.Services.Interfaces.IProveedorService.GetRegistrosProveedor(string accessToken, long IdAlbaranCabecera)
            {
                var arguments = new object[] { accessToken, IdAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetRegistrosProveedor", ______typeParameters9);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.RegistroDesglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters10. The ServiceLog write through the interface, returning the
            /// response text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.IProveedorService.LogServiceProveedor(string accessToken, global::XamarinApp.Models.Logs.ServiceLog serviceLog)
            {
                var arguments = new object[] { accessToken, serviceLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LogServiceProveedor", ______typeParameters10);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters11. The StoppageLogRequest write; exceptions from the call
            /// surface when the caller awaits.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.IProveedorService.LogStoppageProveedor(string accessToken, global::XamarinApp.Models.Logs.StoppageLogRequest stoppageLog)
            {
                var arguments = new object[] { accessToken, stoppageLog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("LogStoppageProveedor", ______typeParameters11);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters12, the last explicit array here. Posts the RegistroDesglose
            /// through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.Interfaces.IProveedorService.RegistraDesgloseProveedor(string accesToken, global::XamarinApp.Models.RegistroDesglose registro)
            {
                var arguments = new object[] { accesToken, registro };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("RegistraDesgloseProveedor", ______typeParameters12);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }

        /// <summary>
        /// Client for IReportService with five downloads, each taking a token and one string and
        /// returning a byte array: getReportImageParte, getReportParte and getAdjuntosParte take
        /// Parte, while getHojaControl and getHojaControlImage take fechaJornada. The bytes are
        /// returned as the request delegate produced them, with no content-type check, so whether
        /// they form a PDF or an image depends on the server's response.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesInterfacesIReportService : global::XamarinApp.Services.Interfaces.IReportService
        {
            readonly global::Refit.IRequestBuilder requestBuilder;
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Every one of the ten arrays in this class is { string, string }. Neither the lookup
            /// nor the compiler can notice a token and a key swapped in the arguments array.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            /// <summary>
            /// Explicit-side arrays start here, pairing the unnumbered array with 4 and array k
            /// with k+5, so getHojaControlImage moves from ______typeParameters3 to 8.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            /// <summary>
            /// Stores the client and builder. Downloads can be large, and any timeout that applies
            /// to them is whatever the supplied HttpClient carries, since nothing here sets one.
            /// </summary>
            public XamarinAppServicesInterfacesIReportService(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Sends the token and Parte and casts to Task&lt;byte[]&gt;. The array is returned as
            /// the delegate produced it; nothing here checks its length before handing it back.
            /// </summary>
            public async global::System.Threading.Tasks.Task<byte[]> getReportImageParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getReportImageParte", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Same (string, string) signature and byte[] result as getReportImageParte. Only the
            /// name literal "getReportParte" separates the two requests.
            /// </summary>
            public async global::System.Threading.Tasks.Task<byte[]> getReportParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getReportParte", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Third Parte-keyed download, returning the body as a byte array. A null Parte is
            /// placed in the arguments array unchanged, since the method does not check it.
            /// </summary>
            public async global::System.Threading.Tasks.Task<byte[]> getAdjuntosParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getAdjuntosParte", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Keyed by fechaJornada, passed as a string. The caller chooses the date's text
            /// format, which is sent as given.
            /// </summary>
            public async global::System.Threading.Tasks.Task<byte[]> getHojaControl(string accesToken, string fechaJornada)
            {
                var arguments = new object[] { accesToken, fechaJornada };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHojaControl", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Image counterpart of getHojaControl, with the token named bearerToken but still at
            /// index 0 and fechaJornada at index 1.
            /// </summary>
            public async global::System.Threading.Tasks.Task<byte[]> getHojaControlImage(string bearerToken, string fechaJornada)
            {
                var arguments = new object[] { bearerToken, fechaJornada };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHojaControlImage", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface entry for getReportImageParte with ______typeParameters4. Callers of
            /// IReportService arrive at these explicit methods.
            /// </summary>
            async global::System.Threading.Tasks.Task<byte[]> global::XamarinApp.Services.Interfaces.IReportService.getReportImageParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getReportImageParte", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters5 (0 + 5), for the Parte report download.
            /// </summary>
            async global::System.Threading.Tasks.Task<byte[]> global::XamarinApp.Services.Interfaces.IReportService.getReportParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getReportParte", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters6 (1 + 5). The getAdjuntosParte bytes are passed through
            /// unchanged.
            /// </summary>
            async global::System.Threading.Tasks.Task<byte[]> global::XamarinApp.Services.Interfaces.IReportService.getAdjuntosParte(string accesToken, string Parte)
            {
                var arguments = new object[] { accesToken, Parte };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getAdjuntosParte", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters7 (2 + 5). fechaJornada is sent in the text form the caller
            /// supplied.
            /// </summary>
            async global::System.Threading.Tasks.Task<byte[]> global::XamarinApp.Services.Interfaces.IReportService.getHojaControl(string accesToken, string fechaJornada)
            {
                var arguments = new object[] { accesToken, fechaJornada };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHojaControl", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters8 (3 + 5), the last array in this class. Returns the
            /// getHojaControlImage bytes.
            /// </summary>
            async global::System.Threading.Tasks.Task<byte[]> global::XamarinApp.Services.Interfaces.IReportService.getHojaControlImage(string bearerToken, string fechaJornada)
            {
                var arguments = new object[] { bearerToken, fechaJornada };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHojaControlImage", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<byte[]>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }

        /// <summary>
        /// Client for IRoadMapServiceAPI with twenty-two operations: service lists by token or by
        /// day, month and year; Garaje, Stoppage and Desglose reads by id; stoppage reordering; HMD
        /// values and Jornada start and end times for a date string; despedido status; driver
        /// notices with coordinates; shuttle state; garage checks; Vehiculo, TipoAveria and Averias
        /// reads; a NuevaAveriaRequest post; and a client-confirmation notice. Three service reads
        /// return raw strings, and the others return lists, dictionaries, DateTime, bool or string
        /// values.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::XamarinAppRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class XamarinAppServicesIRoadMapServiceAPI : global::XamarinApp.Services.IRoadMapServiceAPI
        {
            /// <summary>
            /// The builder behind all forty-four bodies in this class. Each lookup pairs a name
            /// literal with one of the arrays below.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// A single string for GetAllServices. The same signature recurs for
            /// GetTomrrowServices, IniciaEnGaraje, GetVehiculosJornada and GetTiposAveria.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// { string, int, int, int } for GetServicesByDate, in the order day, month, year.
            /// These are int, not long, and the order is the reverse of the log client's
            /// getServiceLogs, which takes year, month, day as longs.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[]
            {
                typeof(string),
                typeof(int),
                typeof(int),
                typeof(int)
            };
            static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// { string, long, int } for UpdateOrdenStoppage: a long stoppage id and an int
            /// position. It is the only signature in this class that mixes long and int.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(int)
            };
            static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// Five entries for ActualizarAvisoConductores: the token, a List&lt;Service&gt;, an
            /// estado string and two doubles for latitude and longitude. It is the only signature
            /// in the file that takes a list argument.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::System.Collections.Generic.List<global::XamarinApp.Models.Service>),
                typeof(string),
                typeof(double),
                typeof(double)
            };
            static readonly global::System.Type[] ______typeParameters13 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters14 = new global::System.Type[]
            {
                typeof(string)
            };
            /// <summary>
            /// { string, string, string } for EstaEnRangoGaraje, which takes latitude and longitude
            /// as strings, unlike the doubles of ActualizarAvisoConductores.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters15 = new global::System.Type[]
            {
                typeof(string),
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters16 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters17 = new global::System.Type[]
            {
                typeof(string)
            };
            /// <summary>
            /// { string, NuevaAveriaRequest } for PushNuevaAveria, the one request-object post in
            /// this class.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters18 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.NuevaAveriaRequest)
            };
            static readonly global::System.Type[] ______typeParameters19 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters20 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// Explicit-side arrays start here, pairing the unnumbered array with 21 and array k
            /// with k+22, so ActualizarAvisoConductores moves from ______typeParameters12 to 34.
            /// </summary>
            static readonly global::System.Type[] ______typeParameters21 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters22 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters23 = new global::System.Type[]
            {
                typeof(string),
                typeof(int),
                typeof(int),
                typeof(int)
            };
            static readonly global::System.Type[] ______typeParameters24 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters25 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters26 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters27 = new global::System.Type[]
            {
                typeof(string),
                typeof(long),
                typeof(int)
            };
            static readonly global::System.Type[] ______typeParameters28 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters29 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters30 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters31 = new global::System.Type[]
            {
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters32 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters33 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters34 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::System.Collections.Generic.List<global::XamarinApp.Models.Service>),
                typeof(string),
                typeof(double),
                typeof(double)
            };
            static readonly global::System.Type[] ______typeParameters35 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters36 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters37 = new global::System.Type[]
            {
                typeof(string),
                typeof(string),
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters38 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters39 = new global::System.Type[]
            {
                typeof(string)
            };
            static readonly global::System.Type[] ______typeParameters40 = new global::System.Type[]
            {
                typeof(string),
                typeof(global::XamarinApp.Models.Requests.NuevaAveriaRequest)
            };
            static readonly global::System.Type[] ______typeParameters41 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            static readonly global::System.Type[] ______typeParameters42 = new global::System.Type[]
            {
                typeof(string),
                typeof(long)
            };
            /// <summary>
            /// Stores the client and builder. Every road-map call, including the coordinate
            /// notices, uses this one client.
            /// </summary>
            public XamarinAppServicesIRoadMapServiceAPI(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Casts to Task&lt;string&gt;, so the service list arrives as raw response text, not a
            /// typed list. Turning it into Service objects is the caller's job.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> GetAllServices(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAllServices", ______typeParameters);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends the token and a long IdServicio and returns a List&lt;Garaje&gt;; a list is
            /// returned even where only one Garaje is expected.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Garaje>> getGarajeByIdServicio(string bearerToken, long IdServicio)
            {
                var arguments = new object[] { bearerToken, IdServicio };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getGarajeByIdServicio", ______typeParameters0);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Garaje>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Boxes day, month and year as int in that order after the token. All three are int,
            /// so passing them as year, month, day would still match the lookup and send the wrong
            /// values.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> GetServicesByDate(string accesToken, int day, int month, int year)
            {
                var arguments = new object[] { accesToken, day, month, year };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServicesByDate", ______typeParameters1);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read that, like GetAllServices, returns the raw response text rather than
            /// a typed list.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> GetTomrrowServices(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTomrrowServices", ______typeParameters2);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns List&lt;Stoppage&gt; for an idAlbaranCabecera. This Stoppage model is
            /// different from the StoppageLog the log client reads.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Stoppage>> GetAllStopagges(string accessToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accessToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAllStopagges", ______typeParameters3);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Stoppage>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns the Desglose entries for an idAlbaranCabecera, with the same (string, long)
            /// signature as GetAllStopagges; only the name literal and the cast target differ.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Desglose>> GetShuttles(string accesToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accesToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetShuttles", ______typeParameters4);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Desglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends a long idStoppage and an int newOrden. Example: (token, 17, 3) builds { token,
            /// 17L, 3 } against { string, long, int }. Returns the response text.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> UpdateOrdenStoppage(string accesToken, long idStoppage, int newOrden)
            {
                var arguments = new object[] { accesToken, idStoppage, newOrden };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateOrdenStoppage", ______typeParameters5);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Casts to Task&lt;Dictionary&lt;string, string&gt;&gt;, so the body must be a JSON
            /// object whose values read as strings. fecha is sent in whatever text form the caller
            /// gives.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>> getHMD(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHMD", ______typeParameters6);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns a DateTime for the fecha string. DateTime is a value type, so the result can
            /// never be null; a body that will not deserialize as a date ends in an exception on
            /// await.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.DateTime> getInicioJornada(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getInicioJornada", ______typeParameters7);
                var ______task = (global::System.Threading.Tasks.Task<global::System.DateTime>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// End counterpart of getInicioJornada with the same (string, string) signature and
            /// DateTime result; the name literal chooses between them.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.DateTime> getFinalJornada(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getFinalJornada", ______typeParameters8);
                var ______task = (global::System.Threading.Tasks.Task<global::System.DateTime>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Same signature and Dictionary&lt;string, string&gt; result as getHMD; only
            /// "getHistoricoHMD" in the lookup tells them apart.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>> getHistoricoHMD(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHistoricoHMD", ______typeParameters9);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends an IdAlbaran long and expects a bool, which the await returns unchanged.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> IsDespedido(string accesToken, long IdAlbaran)
            {
                var arguments = new object[] { accesToken, IdAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("IsDespedido", ______typeParameters10);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Write counterpart of IsDespedido with the same (string, long) signature, returning
            /// the response text rather than a bool.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> setDespedido(string bearerToken, long idAlbaran)
            {
                var arguments = new object[] { bearerToken, idAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setDespedido", ______typeParameters11);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Packs five values: the token, the caller's List&lt;Service&gt; object, estado, and
            /// the latitude and longitude as boxed doubles. Their text form is left to the request
            /// builder, unlike EstaEnRangoGaraje, where the caller supplies strings.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> ActualizarAvisoConductores(string bearerToken, global::System.Collections.Generic.List<global::XamarinApp.Models.Service> services, string estado, double latitude, double longitude)
            {
                var arguments = new object[] { bearerToken, services, estado, latitude, longitude };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ActualizarAvisoConductores", ______typeParameters12);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Reads the shuttle state for an IdServicio as raw text. Any parsing of the state is
            /// left to the caller.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> GetEstadoShuttle(string bearerToken, long IdServicio)
            {
                var arguments = new object[] { bearerToken, IdServicio };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEstadoShuttle", ______typeParameters13);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only call that casts to Task&lt;bool&gt;. No location goes with it, in
            /// contrast to EstaEnRangoGaraje.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> IniciaEnGaraje(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("IniciaEnGaraje", ______typeParameters14);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Latitude and longitude arrive already formatted as strings, so the decimal separator
            /// and precision are whatever the caller produced. All three arguments are strings, so
            /// their order is unchecked by type.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> EstaEnRangoGaraje(string bearerToken, string Latitud, string Longitud)
            {
                var arguments = new object[] { bearerToken, Latitud, Longitud };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("EstaEnRangoGaraje", ______typeParameters15);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Token-only read returning List&lt;Vehiculo&gt;. An IdVehiculo from it is the kind of
            /// key that GetAveriasByVehiculo expects.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Vehiculo>> GetVehiculosJornada(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetVehiculosJornada", ______typeParameters16);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Vehiculo>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Returns the List&lt;TipoAveria&gt; for the token.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.TipoAveria>> GetTiposAveria(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTiposAveria", ______typeParameters17);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.TipoAveria>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Posts a NuevaAveriaRequest at index 1 and returns the response text.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> PushNuevaAveria(string bearerToken, global::XamarinApp.Models.Requests.NuevaAveriaRequest NuevaAveria)
            {
                var arguments = new object[] { bearerToken, NuevaAveria };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PushNuevaAveria", ______typeParameters18);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Reads the Averias list for a long IdVehiculo. Example: (token, 5) builds { token, 5L
            /// }.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Averias>> GetAveriasByVehiculo(string bearerToken, long IdVehiculo)
            {
                var arguments = new object[] { bearerToken, IdVehiculo };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAveriasByVehiculo", ______typeParameters19);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Averias>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Sends an IdAlbaran long and expects a bool from the server.
            /// </summary>
            public async global::System.Threading.Tasks.Task<bool> NotificaConfirmacionCliente(string bearerToken, long IdAlbaran)
            {
                var arguments = new object[] { bearerToken, IdAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("NotificaConfirmacionCliente", ______typeParameters20);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// Interface entry for GetAllServices with ______typeParameters21. Every
            /// IRoadMapServiceAPI caller comes through this and the explicit methods below.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.GetAllServices(string accessToken)
            {
                var arguments = new object[] { accessToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAllServices", ______typeParameters21);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters22 (0 + 22). Returns the Garaje list for IdServicio.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Garaje>> global::XamarinApp.Services.IRoadMapServiceAPI.getGarajeByIdServicio(string bearerToken, long IdServicio)
            {
                var arguments = new object[] { bearerToken, IdServicio };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getGarajeByIdServicio", ______typeParameters22);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Garaje>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters23 (1 + 22), holding { string, int, int, int }. Day stays at
            /// index 1, month at 2 and year at 3.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.GetServicesByDate(string accesToken, int day, int month, int year)
            {
                var arguments = new object[] { accesToken, day, month, year };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetServicesByDate", ______typeParameters23);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters24. The raw text for the GetTomrrowServices read, as in the
            /// public twin.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.GetTomrrowServices(string accesToken)
            {
                var arguments = new object[] { accesToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTomrrowServices", ______typeParameters24);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters25. Returns the Stoppage list for idAlbaranCabecera.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Stoppage>> global::XamarinApp.Services.IRoadMapServiceAPI.GetAllStopagges(string accessToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accessToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAllStopagges", ______typeParameters25);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Stoppage>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters26. Returns the Desglose list through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Desglose>> global::XamarinApp.Services.IRoadMapServiceAPI.GetShuttles(string accesToken, long idAlbaranCabecera)
            {
                var arguments = new object[] { accesToken, idAlbaranCabecera };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetShuttles", ______typeParameters26);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Desglose>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters27, holding { string, long, int }. Example: (token, 17, 3)
            /// builds { token, 17L, 3 }.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.UpdateOrdenStoppage(string accesToken, long idStoppage, int newOrden)
            {
                var arguments = new object[] { accesToken, idStoppage, newOrden };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateOrdenStoppage", ______typeParameters27);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters28. Returns the HMD dictionary for fecha.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>> global::XamarinApp.Services.IRoadMapServiceAPI.getHMD(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHMD", ______typeParameters28);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters29. Returns the Jornada start as a DateTime.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.DateTime> global::XamarinApp.Services.IRoadMapServiceAPI.getInicioJornada(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getInicioJornada", ______typeParameters29);
                var ______task = (global::System.Threading.Tasks.Task<global::System.DateTime>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters30. Returns the Jornada end as a DateTime.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.DateTime> global::XamarinApp.Services.IRoadMapServiceAPI.getFinalJornada(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getFinalJornada", ______typeParameters30);
                var ______task = (global::System.Threading.Tasks.Task<global::System.DateTime>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters31. Returns the historical HMD dictionary for fecha.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>> global::XamarinApp.Services.IRoadMapServiceAPI.getHistoricoHMD(string accesToken, string fecha)
            {
                var arguments = new object[] { accesToken, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("getHistoricoHMD", ______typeParameters31);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<string, string>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters32. Returns the bool for IdAlbaran unchanged.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.IRoadMapServiceAPI.IsDespedido(string accesToken, long IdAlbaran)
            {
                var arguments = new object[] { accesToken, IdAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("IsDespedido", ______typeParameters32);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters33. Sets despedido for idAlbaran and returns the response text.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.setDespedido(string bearerToken, long idAlbaran)
            {
                var arguments = new object[] { bearerToken, idAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("setDespedido", ______typeParameters33);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters34 (12 + 22). The services list and both doubles are placed in
            /// the arguments array exactly as in the public twin.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.ActualizarAvisoConductores(string bearerToken, global::System.Collections.Generic.List<global::XamarinApp.Models.Service> services, string estado, double latitude, double longitude)
            {
                var arguments = new object[] { bearerToken, services, estado, latitude, longitude };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ActualizarAvisoConductores", ______typeParameters34);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters35. Returns the shuttle state text for IdServicio.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.GetEstadoShuttle(string bearerToken, long IdServicio)
            {
                var arguments = new object[] { bearerToken, IdServicio };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEstadoShuttle", ______typeParameters35);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters36, a single string. Returns the IniciaEnGaraje bool.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.IRoadMapServiceAPI.IniciaEnGaraje(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("IniciaEnGaraje", ______typeParameters36);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters37, holding three strings. Latitud and Longitud keep indexes 1
            /// and 2.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.IRoadMapServiceAPI.EstaEnRangoGaraje(string bearerToken, string Latitud, string Longitud)
            {
                var arguments = new object[] { bearerToken, Latitud, Longitud };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("EstaEnRangoGaraje", ______typeParameters37);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters38. Returns the Vehiculo list through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Vehiculo>> global::XamarinApp.Services.IRoadMapServiceAPI.GetVehiculosJornada(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetVehiculosJornada", ______typeParameters38);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Vehiculo>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters39. Returns the TipoAveria list through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.TipoAveria>> global::XamarinApp.Services.IRoadMapServiceAPI.GetTiposAveria(string bearerToken)
            {
                var arguments = new object[] { bearerToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTiposAveria", ______typeParameters39);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.TipoAveria>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters40. Posts the NuevaAveriaRequest through the interface.
            /// </summary>
            async global::System.Threading.Tasks.Task<string> global::XamarinApp.Services.IRoadMapServiceAPI.PushNuevaAveria(string bearerToken, global::XamarinApp.Models.Requests.NuevaAveriaRequest NuevaAveria)
            {
                var arguments = new object[] { bearerToken, NuevaAveria };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PushNuevaAveria", ______typeParameters40);
                var ______task = (global::System.Threading.Tasks.Task<string>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters41. Returns the Averias list for IdVehiculo.
            /// </summary>
            async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Averias>> global::XamarinApp.Services.IRoadMapServiceAPI.GetAveriasByVehiculo(string bearerToken, long IdVehiculo)
            {
                var arguments = new object[] { bearerToken, IdVehiculo };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAveriasByVehiculo", ______typeParameters41);
                var ______task = (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::XamarinApp.Models.Averias>>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }

            /// <summary>
            /// ______typeParameters42, the last array in the file. Returns the bool from
            /// NotificaConfirmacionCliente.
            /// </summary>
            async global::System.Threading.Tasks.Task<bool> global::XamarinApp.Services.IRoadMapServiceAPI.NotificaConfirmacionCliente(string bearerToken, long IdAlbaran)
            {
                var arguments = new object[] { bearerToken, IdAlbaran };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("NotificaConfirmacionCliente", ______typeParameters42);
                var ______task = (global::System.Threading.Tasks.Task<bool>)______func(Client, arguments);
                var ______result = await ______task.ConfigureAwait(false);
                return ______result;
            }
        }
    }
}
