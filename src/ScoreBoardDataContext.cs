/*
 * Opens the score table held in a database file in isolated storage.
 */
using System.Data.Linq;


namespace MEMOX
{
    public  class ScoreBoardDataContext : DataContext
    {
        public ScoreBoardDataContext(): base("Data source=isostore:/ScoreData.sdf")
        { }

        public Table<ScoreBoard> Scores;

    }

}
