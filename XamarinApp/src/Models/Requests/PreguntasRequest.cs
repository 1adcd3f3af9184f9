/*
 * Sends a batch of Pregunta answers for one workday id, using public fields.
 */
namespace XamarinApp.Models.Requests
{
    public class PreguntasRequest
    {
        public long IdJornada;
        public Pregunta[] preguntas;
    }
}
