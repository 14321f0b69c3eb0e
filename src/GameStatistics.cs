/*
 * Keeps the score, the number of wrong pairs and the number of pairs turned in one game. The game
 * page binds three text blocks to an instance, and each setter notifies the binding under the
 * property name.
 */
using System.ComponentModel;

namespace MEMOX
{
    public class GameStatistics : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        int _points = 0;
        int _mistakes = 0;
        int _moves = 0;

        /// <summary>
        /// A new instance starts every counter at zero; nothing here limits the values, so Points
        /// can go below zero.
        /// </summary>
        public GameStatistics()
        {
            _points = 0;
            _mistakes = 0;
            _moves = 0;
        }

        public int Points
        {
            get
            {
                return _points;
            }
            set
            {
                _points = value;
                NotifyPropertyChanged("Points");
            }
        }
        public int Mistakes
        {
            get
            {
                return _mistakes;
            }
            set
            {
                _mistakes = value;
                NotifyPropertyChanged("Mistakes");
            }
        }
        public int Moves
        {
            get
            {
                return _moves;
            }
            set
            {
                _moves = value;
                NotifyPropertyChanged("Moves");
            }
        }
    }
}
