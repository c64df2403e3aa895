using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IndexDatFileDeleter.ViewModel
{
    /// <summary>
    /// Base for view models that wrap one model object; equality and the hash code follow the
    /// wrapped model.
    /// </summary>
    public abstract class ViewModelBase<TModel> : ViewModelBase, IViewModel<TModel> where TModel : class
    {
        private TModel model;
        [Browsable(false), Bindable(false)]
        public TModel Model
        {
            get { return model; }
            set
            {
                // TModel is a class, so this compares references; assigning the same instance
                // raises no change events.
                if (Model == value) return;

                //Determine changed Properties by comparing them here...
                //so we can fire onPropertyChanged nicely
                System.Reflection.PropertyInfo[] props = GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                var properties = props.Select(p => p.GetValue(this, null)).ToList();

                IEnumerator<object> _enumerator = properties.GetEnumerator();

                model = value; //value is already our new model, we don't do this in any other code here

                foreach (var prop in props)
                {
                    _enumerator.MoveNext();
                    var beforeValue = _enumerator.Current;
                    //at this point, GetValue returns the new value. In the if statement here,
                    //Schroedingers cat is about to leave the box
                    var afterValue = prop.GetValue(this, null);
                    if ((beforeValue == null && afterValue != null) || (beforeValue != null && afterValue == null) || (beforeValue != null && !beforeValue.Equals(afterValue)))
                    {
                        OnPropertyChanged(prop.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the field directly, so building a view model raises no PropertyChanged.
        /// </summary>
        protected ViewModelBase(TModel model)
        {
            this.model = model;
        }

        public override int GetHashCode()
        {
            return Model == null ? 0 : Model.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as IViewModel<TModel>;

            return other != null && Equals(other);
        }

        public bool Equals(IViewModel<TModel> other)
        {
            if (other == null)
                return false;

            // Two view models are equal when their models are equal; two null models also count as
            // equal.
            return Model == null ? Model == other.Model : Model.Equals(other.Model);
        }
    }
}
