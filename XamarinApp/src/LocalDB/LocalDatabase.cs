/*
 * Keeps the driver app's records in one SQLite file through a single static connection, with typed
 * insert, query, update and delete calls for each record kind. Instance runs the constructor,
 * which opens that connection, and then CreateTables, which needs it. Most uploadable tables use
 * the same rule: a row is pending while its creation or change time is later than its last-sync
 * time. A mark-as-synced call then writes the current time into the sync column of every row that
 * shares the given key. DeleteAll drops each table CreateTables makes and builds them again empty.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;
using XamarinApp.Services;
using Xamarin.Forms;

namespace XamarinApp.LocalDB
{
    public class LocalDatabase
    {
        /// <summary>
        /// The factory constructs the object first, because CreateTables works through the static
        /// connection that the constructor assigns. The instance is returned whether CreateTables
        /// reports true or false.
        /// </summary>
        public static readonly AsyncLazy<LocalDatabase> Instance = new AsyncLazy<LocalDatabase>(async () =>
        {
            var instance = new LocalDatabase();
            await CreateTables();
            return instance;
        });

        /// <summary>
        /// This field is static, so every LocalDatabase object and the static CreateTables and
        /// DeleteAll use the same connection. Constructing another instance replaces the connection
        /// for all of them.
        /// </summary>
        static SQLiteAsyncConnection Database;
        public LocalDatabase()
        {
            // Opens the file at DataBaseConstants.DatabasePath for reading and writing and creates
            // it if absent. SharedCache puts SQLite in shared-cache mode for connections within
            // the process.
            Database = new SQLiteAsyncConnection(DataBaseConstants.DatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache);
        }

        /// <summary>
        /// sqlite-net's CreateTableAsync keeps an existing table and its rows and adds any columns
        /// the model has gained, so running this on an existing file keeps the stored data. Returns
        /// true once all eighteen calls succeed. The first exception stops the sequence, so later
        /// tables are not attempted. The error is then reported with the driver's user name and the
        /// method returns false.
        /// </summary>
        public static async Task<bool> CreateTables()
        {
            try
            {
                await Database.CreateTableAsync<Conductor>();
                await Database.CreateTableAsync<ServiceLog>();
                await Database.CreateTableAsync<StoppageLog>();
                await Database.CreateTableAsync<WorkDayRequest>();
                await Database.CreateTableAsync<Pregunta>();
                await Database.CreateTableAsync<JornadaInicioDetalle>();
                await Database.CreateTableAsync<JornadaFinDetalle>();
                await Database.CreateTableAsync<Desglose>();
                await Database.CreateTableAsync<ErrorRequest>();
                await Database.CreateTableAsync<JornadaFinConf>();
                await Database.CreateTableAsync<JornadaInicioConf>();
                await Database.CreateTableAsync<RegistroDesglose>();
                await Database.CreateTableAsync<PlazaParkingRequest>();
                await Database.CreateTableAsync<ConteoEntrada>();
                await Database.CreateTableAsync<Sugerencia>();
                await Database.CreateTableAsync<Service>();
                await Database.CreateTableAsync<Stoppage>();
                await Database.CreateTableAsync<RegistroHMD>();
                return true;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al crear las tablas del conductor del conductor " + AppService.GetConductor().Usuario, $"Excepcion {ex}");
                return false;
            }
        }

        /// <summary>
        /// Wipes all stored data by dropping each table, then recreates the schema empty. If no
        /// instance has opened the connection yet, it returns at once and changes nothing.
        /// </summary>
        public static async Task DeleteAll()
        {
            if (Database == null)
                return;

            await Database.DropTableAsync<Service>();
            await Database.DropTableAsync<Stoppage>();
            await Database.DropTableAsync<Conductor>();
            await Database.DropTableAsync<ServiceLog>();
            await Database.DropTableAsync<StoppageLog>();
            await Database.DropTableAsync<Pregunta>();
            await Database.DropTableAsync<WorkDayRequest>();
            await Database.DropTableAsync<JornadaInicioDetalle>();
            await Database.DropTableAsync<JornadaFinDetalle>();
            await Database.DropTableAsync<Desglose>();
            await Database.DropTableAsync<ErrorRequest>();
            await Database.DropTableAsync<JornadaFinConf>();
            await Database.DropTableAsync<JornadaInicioConf>();
            await Database.DropTableAsync<RegistroDesglose>();
            await Database.DropTableAsync<PlazaParkingRequest>();
            await Database.DropTableAsync<ConteoEntrada>();
            await Database.DropTableAsync<Sugerencia>();
            await Database.DropTableAsync<RegistroHMD>();
            // Rebuilding is needed so the other calls find their tables again after the drops. The
            // drops run one after another, so a failing drop stops the method before this point.
            bool success = await CreateTables();
        }

        #region JornadaConf
        /// <summary>
        /// Returns every stored end-of-workday configuration row. An empty table gives an empty
        /// list.
        /// </summary>
        public Task<List<JornadaFinConf>> GetJornadaFinConf()
        {
            return Database.Table<JornadaFinConf>().ToListAsync();
        }

        public Task<List<JornadaInicioConf>> GetJornadaInicioConf()
        {
            return Database.Table<JornadaInicioConf>().ToListAsync();
        }

        public async Task<int> InsertaJornadaFinConf(JornadaFinConf jornadaFinConf)
        {
            // sqlite-net's InsertAsync returns the number of rows added, which is 1 when the row
            // is stored.
            return await Database.InsertAsync(jornadaFinConf);
        }

        public async Task<int> InsertaJornadaInicioConf(JornadaInicioConf jornadaInicioConf)
        {
            return await Database.InsertAsync(jornadaInicioConf);
        }

        /// <summary>
        /// Clears the start configuration and then the end configuration as two separate deletes,
        /// not in one transaction.
        /// </summary>
        public async void RemoveJornadaConfs()
        {
            await RemoveJornadaInicioConf();
            await RemoveJornadaFinConf();
        }
        public async Task<int> RemoveJornadaInicioConf()
        {
            return await Database.DeleteAllAsync<JornadaInicioConf>();
        }

        public async Task<int> RemoveJornadaFinConf()
        {
            return await Database.DeleteAllAsync<JornadaFinConf>();
        }
        #endregion

        #region JornadaDetalle

        public async Task<int> InsertaInicioJornada(JornadaInicioDetalle jornadaInicio)
        {
            return await Database.InsertAsync(jornadaInicio);
        }

        public async Task<int> InsertaFinJornada(JornadaFinDetalle jornadaFin)
        {
            return await Database.InsertAsync(jornadaFin);
        }

        public async Task<int> InsertaRegistroHMD(RegistroHMD registro)
        {
            return await Database.InsertAsync(registro);
        }

        /// <summary>
        /// Applies no sort, so "first" is the first row SQLite yields for this driver, not the
        /// newest. Returns null when the driver has none. The query is the same as
        /// GetJornadaInicio's.
        /// </summary>
        public Task<JornadaInicioDetalle> GetLastJornadaInicio(long idConductor)
        {
            return Database.Table<JornadaInicioDetalle>().FirstOrDefaultAsync(log => log.IdConductor == idConductor);
        }

        public Task<JornadaInicioDetalle> GetJornadaInicio(long idConductor)
        {
            return Database.Table<JornadaInicioDetalle>().FirstOrDefaultAsync(log => log.IdConductor == idConductor);
        }

        public Task<JornadaFinDetalle> GetJornadaFin(long idConductor)
        {
            return Database.Table<JornadaFinDetalle>().FirstOrDefaultAsync(log => log.IdConductor == idConductor);
        }

        /// <summary>
        /// Writes the current time into LastSync on the passed object and in every row whose
        /// DateCreated equals its DateCreated, so rows that share that timestamp are marked
        /// together. Example: a row created at 10:00 with LastSync 09:00 is listed by
        /// GetJornadaInicioNotSynced. After this call at 10:05, its LastSync is 10:05, later than
        /// 10:00, so it drops out. The UPDATE yields no result rows, so the returned list is empty.
        /// The table name in the SQL must match the name the model maps to.
        /// </summary>
        public Task<List<JornadaInicioDetalle>> SetJornadaInicioAsAsync(JornadaInicioDetalle jornadaInicio)
        {
            jornadaInicio.LastSync = DateTime.Now;
            object[] paramers = { jornadaInicio.LastSync, jornadaInicio.DateCreated };
            return Database.QueryAsync<JornadaInicioDetalle>("UPDATE [JornadaInicioDetalleTable] SET [LastSync] = ? WHERE [DateCreated] = ?", paramers);
        }


        /// <summary>
        /// Marks end-of-workday rows the same way as the start rows, keyed on DateCreated, and also
        /// updates the passed object.
        /// </summary>
        public Task<List<JornadaFinDetalle>> SetJornadaFinAsAsync(JornadaFinDetalle jornadaFin)
        {
            jornadaFin.LastSync = DateTime.Now;
            object[] paramers = { jornadaFin.LastSync, jornadaFin.DateCreated };
            return Database.QueryAsync<JornadaFinDetalle>("UPDATE [JornadaFinDetalleTable] SET [LastSync] = ? WHERE [DateCreated] = ?", paramers);
        }

        /// <summary>
        /// A row stays in this list until a mark call moves its LastSync past its DateCreated.
        /// </summary>
        public Task<List<JornadaInicioDetalle>> GetJornadaInicioNotSynced()
        {
            return Database.Table<JornadaInicioDetalle>().Where(log => log.DateCreated > log.LastSync).ToListAsync();
        }
        public Task<List<JornadaFinDetalle>> GetJornadaFinNotSynced()
        {
            return Database.Table<JornadaFinDetalle>().Where(log => log.DateCreated > log.LastSync).ToListAsync();
        }

        public Task<List<JornadaInicioDetalle>> GetAllJornadaInicio()
        {
            return Database.Table<JornadaInicioDetalle>().ToListAsync();
        }
        public Task<List<JornadaFinDetalle>> GetAllJornadaFin()
        {
            return Database.Table<JornadaFinDetalle>().ToListAsync();
        }
        public Task<int> removeAllJornadaIncio()
        {
            return Database.DeleteAllAsync<JornadaInicioDetalle>();
        }

        public Task<int> removeAllJornadaFin()
        {
            return Database.DeleteAllAsync<JornadaFinDetalle>();
        }
        #endregion

        #region ErrorRequest

        /// <summary>
        /// Matches on FechaHora, so every error logged at the same instant is marked at once. The
        /// passed object's LastSynced is set to the same time.
        /// </summary>
        public Task<List<ErrorRequest>> SetErrorAsSync(ErrorRequest error)
        {
            error.LastSynced = DateTime.Now;
            object[] paramers = { error.LastSynced, error.FechaHora };
            return Database.QueryAsync<ErrorRequest>("UPDATE [ErrorRequest] SET [LastSynced] = ? WHERE [FechaHora] = ?", paramers);
        }

        /// <summary>
        /// A record is pending while its LastSync is earlier than FechaHoraCreacion. This is the
        /// same rule as the other tables, with the comparison written the other way round.
        /// </summary>
        public Task<List<RegistroHMD>> GetRegistrosHMDNotSynced()
        {
            return Database.Table<RegistroHMD>().Where(reg => reg.LastSync < reg.FechaHoraCreacion).ToListAsync();
        }

        public Task<List<ErrorRequest>> GetErroresNotSynced()
        {
            // An error stays pending until SetErrorAsSync stamps a LastSynced later than its
            // FechaHora.
            return Database.Table<ErrorRequest>().Where(error => error.FechaHora > error.LastSynced).ToListAsync();
        }
        public async Task<int> InsertaError(ErrorRequest error)
        {
            return await Database.InsertAsync(error);
        }

        public Task<List<ErrorRequest>> GetAllErrores()
        {
            return Database.Table<ErrorRequest>().ToListAsync();
        }
        
        public Task<List<RegistroHMD>> GetAllRegistroHMD()
        {
            return Database.Table<RegistroHMD>().ToListAsync();
        }

        /// <summary>
        /// Empties the whole error table and returns the number of rows deleted.
        /// </summary>
        public Task<int> EliminaAllErrores(long error)
        {
            return Database.DeleteAllAsync<ErrorRequest>();
        }
        #endregion

        #region Desglose

        public async Task<int> InsertarDesglose(Desglose desglose)
        {
            return await Database.InsertAsync(desglose);
        }

        public async Task<int> InsertarDesgloses(List<Desglose> desgloses)
        {
            // The true argument runs every insert in one transaction, so if one row fails, none of
            // the batch is kept. Returns the number of rows inserted.
            return await Database.InsertAllAsync(desgloses, true);
        }

        public Task<List<Desglose>> GetDesglosesByIdAlbaran(long id)
        {
            // Lines of one header id, earliest pickup time first.
            return Database.Table<Desglose>().Where(desglose => desglose.IdAlbaranCabecera == id).OrderBy(st => st.FechaHoraRecogida).ToListAsync();
        }

        public Task<List<Desglose>> GetDesglosesByCodigoPunto(string codigoParada, long idCabecera)
        {
            // Both the pickup point code and the header id must match. The code is compared with
            // SQLite's default text equality, so case matters.
            return Database.Table<Desglose>().Where(desglose => desglose.CodigoPuntoRecogida == codigoParada && desglose.IdAlbaranCabecera == idCabecera).ToListAsync();
        }

        /// <summary>
        /// Writes only IsRegistrado for the row with this Id. Other fields changed on the object
        /// are not saved by this call.
        /// </summary>
        public Task<List<Desglose>> UpdateDesglose(Desglose desglose) 
        {
            object[] paramers = { desglose.IsRegistrado, desglose.Id };
            return Database.QueryAsync<Desglose>("UPDATE [DesgloseTable] SET [IsRegistrado] = ? WHERE [Id] = ?", paramers);
        }

        public Task<int> RemoveAllDesglosesAsync()
        {
            return Database.DeleteAllAsync<Desglose>();
        }

        #endregion

        #region RegistroDesglose

        public async Task<int> InsertaRegistroDesglose(RegistroDesglose registro)
        {
            return await Database.InsertAsync(registro);
        }
        public async Task<int> ActualizaPaxesDesglose(RegistroDesglose registro)
        {
            // UpdateAsync finds the row by the model's primary key and writes every mapped column.
            // It returns 0 when no row has that key.
            return await Database.UpdateAsync(registro);
        }

        public async Task<int> InsertaRegistrosDesglose(List<RegistroDesglose> registros)
        {
            // Uses one transaction for the whole list, as with the other batch inserts.
            return await Database.InsertAllAsync(registros, true);
        }

        public Task<List<RegistroDesglose>> GetRegistrosDesglosesByIdAlbaran(long id)
        {
            return Database.Table<RegistroDesglose>().Where(registro => registro.IdCabecera == id).ToListAsync();
        }

        public Task<List<RegistroDesglose>> GetRegistrosDesgloseByCodigoPunto(string codigoParada, long idCabecera)
        {
            return Database.Table<RegistroDesglose>().Where(registro => registro.CodigoPuntoRecogida == codigoParada && registro.IdCabecera == idCabecera).ToListAsync();
        }

        public Task<List<RegistroDesglose>> GetRegistroByDesgloseId(long IdDesglose)
        {
            // Returns every registration tied to one line, in no particular order.
            return Database.Table<RegistroDesglose>().Where(registro => registro.IdDesglose == IdDesglose).ToListAsync();
        }

        public Task<int> RemoveAllRegistroDesglose()
        {
            return Database.DeleteAllAsync<RegistroDesglose>();
        }

        public Task<List<RegistroDesglose>> GetRegistrosNotSynced()
        {
            // A registration is pending while its FechaHora is later than its LastSync.
            return Database.Table<RegistroDesglose>().Where(log => log.FechaHora > log.LastSync).ToListAsync();
        }
        public Task<List<RegistroDesglose>> GetAllRegistro()
        {
            return Database.Table<RegistroDesglose>().ToListAsync();
        }

        /// <summary>
        /// Matches on IdParada, so every registration at the same stop gets the new LastSync, not
        /// only the one passed in. The object's LastSync is set as well.
        /// </summary>
        public Task<List<RegistroDesglose>> SetRegistroAsSynced(RegistroDesglose registro)
        {
            registro.LastSync = DateTime.Now;
            object[] paramers = { registro.LastSync, registro.IdParada };
            return Database.QueryAsync<RegistroDesglose>("UPDATE [RegistroDesgloseTable] SET [LastSync] = ? WHERE [IdParada] = ?", paramers);
        }
        #endregion

        #region Conductor  

        public async Task<int> InsertarConductor(Conductor conductor)
        {
            return await Database.InsertAsync(conductor);
        }

        public Task<Conductor> GetConductor()
        {
            // Returns the first stored driver row, or null when none has been saved. No order is
            // applied.
            return Database.Table<Conductor>().FirstOrDefaultAsync();
        }

        public Task<int> RemoveConductor()
        {
            return Database.DeleteAllAsync<Conductor>();
        }
        #endregion

        #region ServiceLog
        public async Task<ServiceLog> GetLastServiceLog()
        {
            // Sorts descending by FechaHora, then by Estado, and takes the first row. The result is
            // the latest-timed log, with the highest Estado on ties, or null when the table is
            // empty.
            return await Database.Table<ServiceLog>().OrderByDescending(s => s.FechaHora).ThenByDescending(s => s.Estado).FirstOrDefaultAsync();
        }
        
        public async Task<int> InsertServiceAsync(Service service)
        {
            return await Database.InsertAsync(service);
        }

        public Task<int> InsertAllServicesAsync(List<Service> services)
        {
            return Database.InsertAllAsync(services, true);
        }

        public Task<List<Service>> GetServicesAsync()
        {
            // Orders by structure date, then service date, then start time, each ascending.
            return Database.Table<Service>().OrderBy(s => s.FechaEstructura).ThenBy(s => s.FechaServicio).ThenBy(s => s.HoraInicio).ToListAsync();
        }

        public Task<List<Service>> GetService(long id)
        {
            // Returns a list that holds the service with this id, or an empty list when there is
            // none.
            return Database.Table<Service>().Where(service => service.Id == id).ToListAsync();

        }

        public Task<int> removeAllServicesAsync()
        {
            return Database.DeleteAllAsync<Service>();
        }

        public Task<int> UpdateServiceAsync(Service service)
        {
            return Database.UpdateAsync(service);
        }
        #endregion

        #region Stoppages
        public Task<List<Stoppage>> GetstopaggesAsync(long id)
        {
            // Stops of one header id, earliest pickup first.
            return Database.Table<Stoppage>().Where(stoppage => stoppage.IdAlbaranCabecera == id).OrderBy(st => st.FechaHoraRecogida).ToListAsync();
        }

        internal Task<List<Stoppage>> GetStoppagesNotSyncedAsync()
        {
            // Selects stops whose sync flag is true. For this table, the pending query tests that
            // flag, not a timestamp.
            return Database.Table<Stoppage>().Where(stoppage => stoppage.sync == true).ToListAsync();
        }

        internal Task<List<Stoppage>> GetAllStopagges()
        {
            return Database.Table<Stoppage>().ToListAsync();
        }        
        
        public Task<int> InsertStoppageAsync(Stoppage stopagge)
        {
            return Database.InsertAsync(stopagge);
        }

        public Task<int> InsertAllStoppagesAsync(List<Stoppage> stopagges)
        {
            return Database.InsertAllAsync(stopagges, true);
        }

        public Task<int> removeAllStoppagesAsync()
        {
            return Database.DeleteAllAsync<Stoppage>();
        }

        public Task<int> UpdateStoppageAsync(Stoppage stopagge)
        {
            // Writes every mapped column of the stop found by its primary key. It returns 0 when
            // no row matches.
            return Database.UpdateAsync(stopagge);
        }
        #endregion

        #region WorkDay
        public Task<int> InsertWorkDayLogAsync(WorkDayRequest workDaylog)
        {
            // AppService.CurrentWorkDay takes the request's Estado before the insert runs, so that
            // state changes even if the insert later fails.
            AppService.CurrentWorkDay = workDaylog.Estado;
            return Database.InsertAsync(workDaylog);
        }

        public Task<int> removeAllWorkDayLogs()
        {
            return Database.DeleteAllAsync<WorkDayRequest>();
        }

        public Task<List<WorkDayRequest>> GetWorkDayRequestOrderByDate()
        {
            // Returns every workday request, earliest FechaHora first. GetWorkDayRequests returns
            // the same rows unordered.
            return Database.Table<WorkDayRequest>().OrderBy(e => e.FechaHora).ToListAsync();
        }
        public Task<List<WorkDayRequest>> GetWorkDayRequests()
        {
            return Database.Table<WorkDayRequest>().ToListAsync();
        }

        public Task<List<WorkDayRequest>> GetWorkDaysLogNotSyncedAsync()
        {
            // A request is pending while its LastSync is earlier than its DateCreated.
            return Database.Table<WorkDayRequest>().Where(dayRequest => dayRequest.LastSync < dayRequest.DateCreated).ToListAsync();
        }
        public Task<List<WorkDayRequest>> GetAllWorkDaysLogs()
        {
            return Database.Table<WorkDayRequest>().ToListAsync();
        }

        /// <summary>
        /// Marks every request that shares this DateCreated and sets the object's LastSync. The
        /// returned list is empty.
        /// </summary>
        public Task<List<WorkDayRequest>> SetWorkDayAsSynced(WorkDayRequest workDay)
        {
            workDay.LastSync = DateTime.Now;
            object[] paramers = { workDay.LastSync, workDay.DateCreated };
            return Database.QueryAsync<WorkDayRequest>("UPDATE [WorkDayRequestTable] SET [LastSync] = ? WHERE [DateCreated] = ?", paramers);
        }
        #endregion

        #region ServiceLog
        public Task<int> removeAllServiceLogsAsync()
        {
            return Database.DeleteAllAsync<ServiceLog>();
        }

        public Task<List<ServiceLog>> GetServicesLogNotSyncedAsync()
        {
            // A service log is pending while its DateCreated is later than its LastSync.
            return Database.Table<ServiceLog>().Where(log => log.DateCreated > log.LastSync).ToListAsync();
        }

        public Task<List<ServiceLog>> GetAllServicesLogs()
        {
            return Database.Table<ServiceLog>().ToListAsync();
        }

        /// <summary>
        /// Stamps the current time on every service log that shares this DateCreated, as well as on
        /// the passed object.
        /// </summary>
        public Task<List<ServiceLog>> setServiceLogAsSynced(ServiceLog serviceLog)
        {
            serviceLog.LastSync = DateTime.Now;
            object[] paramers = { serviceLog.LastSync, serviceLog.DateCreated };
            return Database.QueryAsync<ServiceLog>("UPDATE [ServiceLogTable] SET [LastSync] = ? WHERE [DateCreated] = ?", paramers);
        }

        public Task<int> InsertServiceLogAsync(ServiceLog serviceLog)
        {
            return Database.InsertAsync(serviceLog);
        }

        public Task<int> InsertAllServiceLogsAsync(List<ServiceLog> serviceLogs)
        {
            return Database.InsertAllAsync(serviceLogs, true);
        }

        public Task<List<ServiceLog>> GetServiceLogs(long id)
        {
            // Returns all logs of one header id, unordered.
            return Database.Table<ServiceLog>().Where(log => log.IdCabecera == id).ToListAsync();
        }

        #endregion

        #region StoppagesLog
        public Task<int> removeAllStoppageLogsAsync()
        {
            return Database.DeleteAllAsync<StoppageLog>();
        }

        public Task<List<StoppageLog>> GetStopaggesLogNotSyncedAsync()
        {
            // A stop log is pending when it changed after its last sync or when its sync flag is
            // false. Clearing the flag therefore queues it again, even with no timestamp change.
            return Database.Table<StoppageLog>().Where(log => log.DateCreated > log.LastSync || log.sync == false).ToListAsync();
        }

        public Task<List<StoppageLog>> GetAllStopaggeLogs()
        {
            return Database.Table<StoppageLog>().ToListAsync();
        }

        /// <summary>
        /// Keyed on DateCreated, like the other log tables. The object's LastSync is set to the
        /// same time.
        /// </summary>
        public Task<List<StoppageLog>> setStoppageLogAsSynced(StoppageLog stopaggeLog)
        {
            stopaggeLog.LastSync = DateTime.Now;
            object[] paramers = { stopaggeLog.LastSync, stopaggeLog.DateCreated };
            return Database.QueryAsync<StoppageLog>("UPDATE [StoppageLogTable] SET [LastSync] = ? WHERE [DateCreated] = ?", paramers);
        }
        /// <summary>
        /// Overwrites the notes, counts, position, image, sync flag and DateCreated of every log
        /// for this stop. Writing a DateCreated later than LastSync makes the row pending again:
        /// with LastSync at 10:05, a new DateCreated of 11:00 re-queues it. The sixteen parameters
        /// must follow the placeholders in order, with IdParada last.
        /// </summary>
        public Task<List<StoppageLog>> updateNotesLog(StoppageLog log)
        {
            object[] paramers = { log.Notas, log.Ad, log.Ni, log.Bb, log.Golf, log.Bici, log.SillaBebes, log.SillaRuedas, log.SillaNinos, log.Elevador, log.DateCreated,
            log.LAT, log.LON, log.ImageStream, log.sync, log.IdParada };
            return Database.QueryAsync<StoppageLog>("UPDATE [StoppageLogTable] SET [Notas] = ?, [Ad] = ?, [Ni] = ?, [Bb] = ?, [Golf] = ?, [Bici] = ?, [SillaBebes] = ?, [SillaRuedas] = ?,[SillaNinos] = ?,[Elevador] = ?, [DateCreated] = ?, [LAT] = ?, [LON] = ?, [ImageStream] = ?, [sync] = ? WHERE [IdParada] = ?", paramers);
        }

        public Task<int> InsertStoppageLogAsync(StoppageLog stoppageLog)
        {
            return Database.InsertAsync(stoppageLog);
        }
        public Task<int> UpdateStoppageLogAsync(StoppageLog stoppageLog)
        {
            return Database.UpdateAsync(stoppageLog);
        }

        public Task<int> InsertAllStoppageLogsAsync(List<StoppageLog> stoppageLogs)
        {
            return Database.InsertAllAsync(stoppageLogs, true);
        }

        /// <summary>
        /// Reads the stop's logs through raw SQL and returns the first row, or null when the stop
        /// has none.
        /// </summary>
        public async Task<StoppageLog> GetStoppageLog(long id)
        {
            StoppageLog stopaggeLog = null;
            object[] paramers = { id };
            var dblog = await Database.QueryAsync<StoppageLog>("SELECT * FROM [StoppageLogTable] WHERE [IdParada] = ?", paramers);
            if (dblog.Count > 0)
                stopaggeLog = dblog[0];
            return stopaggeLog;
        }

        #endregion

        #region PlazaParking

        public Task<int> InsertaPlazaParking(PlazaParkingRequest plazaParking)
        {
            return Database.InsertAsync(plazaParking);
        }

        public Task<int> InsertAllPlazaParking(List<PlazaParkingRequest> plazasParking)
        {
            return Database.InsertAllAsync(plazasParking, true);
        }

        public Task<List<PlazaParkingRequest>> GetPlazaParkingNotSynced()
        {
            // A parking row is pending while its DateCreated is later than its LastSync.
            return Database.Table<PlazaParkingRequest>().Where(plaza => plaza.DateCreated > plaza.LastSync).ToListAsync();
        }

        /// <summary>
        /// Writes the current time into LastSync for every parking row with this Parte. Only the
        /// stored rows change. The query task is returned so callers can await it.
        /// </summary>
        public Task SetPlazaParkingAsSync(string parte)
        {
            object[] param = { DateTime.Now, parte };
            return Database.QueryAsync<PlazaParkingRequest>("UPDATE [PlazaParkingTable] SET [LastSync] = ? WHERE [Parte] = ?", param);
        }

        /// <summary>
        /// Returns the first parking row with this Parte, or null when none matches.
        /// </summary>
        public async Task<PlazaParkingRequest> GetPlazaParking(string parte)
        {
            object[] paramers = { parte };

            var paquetes = await Database.Table<PlazaParkingRequest>().Where(plaza => plaza.Parte == parte).ToListAsync();
            if (paquetes.Count == 0)
                return null;

            return paquetes[0];
        }

        public Task<List<PlazaParkingRequest>> GetAllPlazaParking()
        {
            return Database.Table<PlazaParkingRequest>().ToListAsync();
        }

        public Task<int> RemoveAllPlazaParking()
        {
            return Database.DeleteAllAsync<PlazaParkingRequest>();
        }

        /// <summary>
        /// DeleteAsync with a key value removes the row whose primary key equals parte. It returns
        /// 0 when no row matches.
        /// </summary>
        public Task<int> RemovePlazaParking(string parte)
        {
            return Database.DeleteAsync<PlazaParkingRequest>(parte);
        }

        #endregion

        #region ConteoEntrada

        public Task<int> InsertaConteo(ConteoEntrada conteo)
        {
            return Database.InsertAsync(conteo);
        }

        public Task<int> InsertAllConteos(List<ConteoEntrada> conteos)
        {
            return Database.InsertAllAsync(conteos, true);
        }

        public Task<List<ConteoEntrada>> GetConteoNotSynced()
        {
            // A count is pending while its FechaHora is later than its LastSync.
            return Database.Table<ConteoEntrada>().Where(c => c.FechaHora > c.LastSync).ToListAsync();
        }

        /// <summary>
        /// Marks every count row of this line with the current time.
        /// </summary>
        public Task SetConteoAsSync(long IdDesglose)
        {
            object[] paramers = { DateTime.Now, IdDesglose };
            return Database.QueryAsync<ConteoEntrada>("UPDATE [ConteoEntradaTable] SET [LastSync] = ? WHERE [IdDesglose] = ?", paramers);
        }

        /// <summary>
        /// Matches on driver, company and structure date together. Only the stored rows change; the
        /// passed object's LastSync keeps its old value.
        /// </summary>
        public Task SetRegistroHMDAsSynced(RegistroHMD registro)
        {
            object[] paramers = { DateTime.Now, registro.IdConductor, registro.IdEmpresa, registro.FechaEstructura };
            return Database.QueryAsync<RegistroHMD>("UPDATE [RegistroHMDTable] SET [LastSync] = ? WHERE [IdConductor] = ? AND [IdEmpresa] = ? AND [FechaEstructura] = ?", paramers);
        }

        public async Task<ConteoEntrada> GetConteo(long IdDesglose)
        {
            // Returns the first count for this line, or null when none exists.
            var conteos = await Database.Table<ConteoEntrada>().Where(c => c.IdDesglose == IdDesglose).ToListAsync();
            if (conteos.Count == 0)
                return null;

            return conteos[0];

        }

        /// <summary>
        /// Rewrites the counts, time and position of every row for this IdDesglose. The thirteen
        /// parameters follow the placeholders in order, with IdDesglose last. A FechaHora later
        /// than LastSync makes the row pending again: with LastSync at 12:00, a new FechaHora of
        /// 12:10 puts it back in GetConteoNotSynced.
        /// </summary>
        public Task<List<ConteoEntrada>> UpdateConteo(ConteoEntrada conteo)
        {
            object[] paramers = { conteo.Ad, conteo.Ni, conteo.Bb, conteo.Bici, conteo.Golf,
                conteo.SillaRuedas, conteo.SillaBebe, conteo.SillaNinos, conteo.Elevador, conteo.FechaHora,
                conteo.LAT, conteo.LON, conteo.IdDesglose};
            return Database.QueryAsync<ConteoEntrada>("UPDATE [ConteoEntradaTable] SET [Ad] = ?, [Ni] = ?, [Bb] = ?, [Bici] = ?" +
                ", [Golf] = ?, [SillaRuedas] = ?, [SillaBebe] = ?,[SillaNinos] = ?,[Elevador] = ?, [FechaHora] = ?" +
                ", [LAT] = ?, [LON] = ? WHERE [IdDesglose] = ?", paramers);
        }

        public async Task<List<ConteoEntrada>> GetAllConteos()
        {
            return await Database.Table<ConteoEntrada>().ToListAsync();

        }

        public async Task<List<ConteoEntrada>> GetConteosAlbaran(long IdAlbaranCabecera)
        {
            // Returns all counts for one header id, unordered.
            return await Database.Table<ConteoEntrada>().Where(c => c.IdAlbaranCabecera == IdAlbaranCabecera).ToListAsync();
        }

        public Task<int> RemoveAllConteos()
        {
            return Database.DeleteAllAsync<ConteoEntrada>();
        }

        #endregion
    }
}
