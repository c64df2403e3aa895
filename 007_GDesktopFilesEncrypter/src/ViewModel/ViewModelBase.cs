using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace GDesktopFilesEncrypter.ViewModel
{
    /// <summary>
    /// This is an abstract generic ViewModel.
    /// </summary>
    public abstract class ViewModelBase<TModel> : ViewModelBase, IViewModel<TModel>
        where TModel : class
    {
        private TModel model;
        #region properties


        /// <summary>
        /// Gets or sets the specific modelview model.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        public TModel Model
        {
            get { return this.model; }
            set
            {
                // TModel is constrained to class, so != here compares references.
                if (Model != value)
                {
                    //is there any property changed?
                    var properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    var enumerator = properties.Select(p => p.GetValue(this, null)).ToList().GetEnumerator();

                    this.model = value;

                    foreach (var p in properties)
                    {
                        enumerator.MoveNext();
                        var oldValue = enumerator.Current;
                        var newValue = p.GetValue(this, null);
                        // A change is null to value, value to null, or unequal non-null values.
                        // Two nulls count as unchanged.
                        if ((oldValue == null && newValue != null) ||
                            (oldValue != null && newValue == null) ||
                            (oldValue != null && (!oldValue.Equals(newValue))))
                        {
                            OnPropertyChanged(p.Name);
                        }
                    }

                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase{TModel}"/> class. 
        /// </summary>
        /// <param name="model">the specific model.</param>
        protected ViewModelBase(TModel model)
        {
            // Sets the field directly, so no change notification is raised during construction.
            this.model = model;
        }

        #region methods

        /// <summary>
        /// Serves as a hash function for this type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // A null model hashes to 0, as Equals lets two null models be equal.
            return Model == null ? 0 : Model.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:System.Object" />.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object" /> is equal to the current
        /// <see cref="T:System.Object" />; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any IViewModel over the same TModel qualifies, so different view model types
            // wrapping an equal model compare equal.
            var other = obj as IViewModel<TModel>;
            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IViewModel<TModel> other)
        {
            if (other == null)
            {
                return false;
            }
            // Two null models count as equal.
            if (Model == null)
            {
                return Model == other.Model;
            }
            return Model.Equals(other.Model);
        }
        #endregion
    }
}
