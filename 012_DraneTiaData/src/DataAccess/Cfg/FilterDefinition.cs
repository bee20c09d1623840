using System;
using System.Collections.Generic;
using System.Globalization;
using NHibernate;
using NHibernate.Type;

namespace DraneTia.Data.DataAccess.Cfg
{
    /// <summary>
    /// Defines a filter that can be used to filter a specific aspect of data.
    /// </summary>
    public class FilterDefinition
    {
        #region Private fields

        /// <summary>
        /// Wraps the NHibernate filter definition; name, condition, parameter names and many-to-one
        /// use are all read from it.
        /// </summary>
        private NHibernate.Engine.FilterDefinition _nhibernateFilterDefinition;
        /// <summary>
        /// The original parameter types are kept so callers can read them back without the
        /// NHibernate types.
        /// </summary>
        private IDictionary<string, FilterParameterType> _parameterTypes;

        #endregion

        #region Public properties

        internal NHibernate.Engine.FilterDefinition NHibernateFilterDefinition
        {
            get { return _nhibernateFilterDefinition; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterDefinition"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="defaultCondition">The default condition which implement the Filter:
        /// the condition relates to SQL commands (parameter names with a prepended ':').</param>
        /// <param name="parameterTypes">A mapping between the name of a parameter and its type.</param>
        /// <param name="useManyToOne">if set to <c>true</c> the filter will also be applied to many-to-one associations.</param>
        public FilterDefinition(string name, string defaultCondition, IDictionary<string, FilterParameterType> parameterTypes, bool useManyToOne)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (defaultCondition == null)
                throw new ArgumentNullException("defaultCondition");
            if (parameterTypes == null)
                throw new ArgumentNullException("parameterTypes");

            _parameterTypes = parameterTypes;

            // Parameter types are turned into NHibernate types at construction, so an unsupported
            // type fails here.
            _nhibernateFilterDefinition = new NHibernate.Engine.FilterDefinition(name, defaultCondition,
                GetNhibernateParameterTypes(parameterTypes), useManyToOne);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c> is disabled.
        /// </value>
        public virtual bool IsEnabled
        {
            // Filter state kept by the wrapper alone; it is not passed to NHibernate.
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether [use in many to one].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use in many to one]; otherwise, <c>false</c>.
        /// </value>
        public bool UseInManyToOne
        {
            get { return _nhibernateFilterDefinition.UseInManyToOne; }
        }

        /// <summary>
        /// Gets the name of the filter.
        /// </summary>
        /// <value>The name of the filter.</value>
        public string FilterName
        {
            get { return _nhibernateFilterDefinition.FilterName; }
        }

        /// <summary>
        /// Gets the parameter names.
        /// </summary>
        /// <value>The parameter names.</value>
        public ICollection<string> ParameterNames
        {
            get { return _nhibernateFilterDefinition.ParameterNames; }
        }

        /// <summary>
        /// Gets the default filter condition.
        /// </summary>
        /// <value>The default filter condition.</value>
        public string DefaultFilterCondition
        {
            get { return _nhibernateFilterDefinition.DefaultFilterCondition; }
        }

        /// <summary>
        /// Gets the parameter types.
        /// </summary>
        /// <value>The parameter types.</value>
        public IDictionary<string, FilterParameterType> ParameterTypes
        {
            get { return _parameterTypes; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a new dictionary; the caller's parameter types are kept apart from the NHibernate
        /// ones.
        /// </summary>
        private static IDictionary<string, IType> GetNhibernateParameterTypes(IDictionary<string, FilterParameterType> parameterTypes)
        {
            Dictionary<string, IType> result = new Dictionary<string, IType>();
            foreach (var kvp in parameterTypes)
            {
                result.Add(kvp.Key, GetNhibernateParameterTypes(kvp.Value));
            }
            return result;
        }

        private static IType GetNhibernateParameterTypes(FilterParameterType value)
        {
            // Only Guid is supported; any other value throws an ArgumentException.
            switch (value)
            {
                case FilterParameterType.Guid:
                    return NHibernateUtil.Guid;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                        "Onbekend FilterParamterType {0}.", value), "value");
            }
        }

        #endregion

    }

    /// <summary>
    /// The filter types can be over/ride the Nhibernate filter types and extended for anoter type
    /// e.g. GUID as a parameter
    /// </summary>
    public enum FilterParameterType
    {
        /// <summary>
        /// It is a parameter which accepts ordinary GUID's
        /// </summary>
        Guid
    }
}
