/*
 * A WPF user control that animates a numeric progress value. Each change of TargetValue runs a
 * callback that calls StartTimer. With AutoStart on, Value resets to 0 and a 20 ms DispatcherTimer
 * raises it by one per tick until it reaches TargetValue. Otherwise Value jumps straight to
 * TargetValue. Every Value change raises PropertyChanged for bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Threading;

namespace GoogleClean.Controls.CSB
{
    /// <summary>
    /// Логика взаимодействия для CircularStatusBar.xaml
    /// </summary>
    public partial class CircularStatusBar : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Plain backing field, not a dependency property, so updates reach bindings only through
        /// PropertyChanged.
        /// </summary>
        private double _value;
        private DispatcherTimer _timer;

        public double Value
        {
          get { return _value; }
          set { _value = value; OnPropertyChanged("Value"); }
        }

        public static readonly DependencyProperty TargetValueProperty =
        DependencyProperty.Register("TargetValue", typeof(double), typeof(CircularStatusBar), //Тип зависимого свойства и класса-владельца
        new UIPropertyMetadata(TargetValueCallback)); //Делегат обратного вызова
       //Механизм вызова Callback'a
        private static void TargetValueCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
         var ctrl = d as CircularStatusBar; //Получаем ссылку на наш контрол
         // Runs on every change of TargetValue, so each new target restarts the animation rather
         // than continuing from the current Value.
         ctrl.StartTimer(); //Вызываем метод плавного увеличения ProgressBar'a
        }

        //DependencyProperty - TargetValue
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public double TargetValue
        {
            get { return (double)GetValue(TargetValueProperty); }
            set { SetValue(TargetValueProperty, value); }
        }

        public static readonly DependencyProperty AutoStartProperty =
        DependencyProperty.Register("AutoStart", typeof(bool), typeof(CircularStatusBar), new PropertyMetadata(false));

        //DependencyProperty - AutoStart
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public bool AutoStart
        {
            get { return (bool)GetValue(AutoStartProperty); }
            set { SetValue(AutoStartProperty, value); }
        }


        public CircularStatusBar()
        {
            InitializeComponent();
            InitTimer();
        }

        private void InitTimer()
        {
            _timer = new DispatcherTimer();
            // One step per 20 ms, so a target of 100 takes about two seconds.
            _timer.Interval = TimeSpan.FromMilliseconds(20);
            _timer.Tick += Timer_Tick;
        }

        public void StartTimer()
        {
            if (this.AutoStart == true)
            {
                _timer.Start();
                // Setting Value after Start is fine, because ticks run on the same dispatcher
                // thread and cannot fire in between.
                Value = 0;
            }
            else
                Value = TargetValue;
        }
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            double newValue = Value + 1;
            // With TargetValue 3, ticks set 1, 2, 3, and the next tick stops. With 2.5, Value ends
            // at 3, since 3 is still below 3.5.
            if (newValue >= TargetValue + 1)
            {
                _timer.Stop();
                return;
            }
            Value = newValue;
        }

        //Реализация интерфейса INotifyPropertyChanged для обновления свойств во время выполнения программы
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string property)
        {
            // Raises nothing when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
