/*
 * Maps one stored result, a player name and its score, to a row keyed by Id.
 */
using System.Data.Linq.Mapping;

namespace MEMOX
{
    [Table]
    public class ScoreBoard
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = false, DbType = "INT NOT NULL", CanBeNull = false)]
        public int Id { get; set; }
        [Column] public string Player { set; get; }
        [Column] public int Score { set; get; }
    }

}
