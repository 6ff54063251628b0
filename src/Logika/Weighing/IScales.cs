using System;

namespace magazyn.Logika.Weighing
{
    /// <summary>
    /// Interfejs do komunikacji z wagami.
    /// </summary>
    internal interface IScales : IDisposable
    {
        /// <summary>
        /// Odczytanie wartości z wagi w postaci bezwzględnej.
        /// </summary>
        decimal ReadWeight();

        /// <summary>
        /// Zerowanie wagi.
        /// </summary>
        void SetScaleToZero();

        /// <summary>
        /// Dodaje listenera na żywo ważącego wagę.
        /// </summary>
        /// <param name="listener">Odbiorca komunikatu wagi.</param>
        /// <param name="errorListener">Odbiorca błędu odczytu wagi.</param>
        void AddLiveWeighingListener(Action<string> listener, Action<Exception> errorListener);
    }
}
