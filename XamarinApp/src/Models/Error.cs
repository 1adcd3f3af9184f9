/*
 * Local SQLite-net log row for an exception, its time and a subject line.
 */
using SQLite;
using System;

namespace XamarinApp.Models
{
  [Preserve(AllMembers = true)]
  [Table("ErrorNewNewTable")]
  public class Error
  {
    /// <summary>
    /// SQLite-net builds rows through a parameterless constructor, so one must exist.
    /// </summary>
    public Error()
    {

    }

    /// <summary>
    /// SQLite assigns id on insert.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public long id { get; set; }
    public string exception { get; set; }
    public DateTime dateTime { get; set; }
    public string asunto { get; set; }

  }
}
