/*
 * Holds a question in PreguntaTable with its expected return type, required flag, numeric and date
 * bounds, default value, answer and error message. It declares no primary key.
 */
using SQLite;
using System;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("PreguntaTable")]
    public class Pregunta
    {
        public string pregunta { get; set; }
        public string tipoRetorno { get; set; }
        public bool obligatorio { get; set; }
        public int min { get; set; }
        public int max { get; set; }
        public DateTime fechaMin { get; set; }
        public DateTime fechaMax { get; set; }
        public string concepto { get; set; }
        public string valorDefecto { get; set; }
        public string resultado { get; set; }

        public string mensajeError { get; set; }

    }

}
