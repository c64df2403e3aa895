/*
 * Generic view model base that wraps a model object and takes its change notification and equality
 * from that model. Replacing Model raises a property-changed event for every public instance
 * property whose value differs before and after the swap. Two view models are equal when their
 * models are equal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace GoogleRadar.ViewModel
{
    public abstract class ViewModelBase<TModel> : ViewModelBase, IViewModel<TModel>
        where TModel : class
    {
        private TModel model;

        /// <summary>
        /// Access to the model (this is a nice abstraction of model to viewmodel)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006: DoNotNestGenericTypesInMemberSignatures")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        public TModel Model
        {
            get
            {
                return this.model;
            }

            set
            {
                // A reference comparison, since TModel is only constrained to class; assigning the
                // same instance does nothing.
                if (this.Model != value)
                {
                    PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

                    // Old values are read into a list before the swap; the enumerator then walks
                    // them in the same order as the properties array, pairing each old value with
                    // its property.
                    IEnumerator<object> oldModelProperties = properties.Select(p => p.GetValue(this, null)).ToList().GetEnumerator();

                    this.model = value;

                    foreach (PropertyInfo info in properties)
                    {
                        oldModelProperties.MoveNext();
                        object old = oldModelProperties.Current;

                        object @new = info.GetValue(this, null);
                        // Equal when both values are null or old.Equals(new). For example, a
                        // string property that goes from null to "a" raises the event, and one
                        // that stays "a" does not. Model itself is one of the properties, so it is
                        // raised as well.
                        if ((old == null && @new != null) || (old != null && @new == null) || (old != null && !old.Equals(@new)))
                        {
                            this.OnPropertyChanged(info.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the ViewModelBase class.
        /// </summary>
        /// <param name="model"></param>
        protected ViewModelBase(TModel model)
        {
            this.model = model;
        }

        public override int GetHashCode()
        {
            // A null model hashes to 0, which matches Equals treating two null models as equal.
            return this.Model == null ? 0 : this.Model.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            IViewModel<TModel> other = obj as IViewModel<TModel>;
            if (other == null)
            {
                return false;
            }

            // Hands off to the typed overload, so equality always comes down to the models.
            return this.Equals(other);
        }

        public bool Equals(IViewModel<TModel> other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.Model == null)
            {
                // When this model is null, the result is true only if the other model is null too.
                return this.Model == other.Model;
            }

            return this.Model.Equals(other.Model);
        }
    }
}
