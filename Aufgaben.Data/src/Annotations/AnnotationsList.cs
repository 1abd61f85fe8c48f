using System;

// ReSharper disable once CheckNamespace
namespace Aufgaben.Data.Annotations
{
    ///<summary>
    /// Indicates that the value of the marked element
    /// can be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class CanBeNullAttribute : Attribute { }

    ///<summary>
    /// Indicates that the value of the marked type (or its derivatives)
    /// cannot be <c>null</c>.
    /// <para>
    /// When applied to a method, the method's return value cannot be <c>null</c>.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class NotNullAttribute : Attribute { }

    ///<summary>
    /// When applied to elements of IEnumerable type, indicates that
    /// the items in the enumeration cannot be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute { }

    ///<summary>
    /// When applied to elements of IEnumerable type, indicates that
    /// the items in the enumeration can be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemCanBeNullAttribute : Attribute { }

    ///<summary>
    /// Names the provider of the values that the marked element may take.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public sealed class ValueProviderAttribute : Attribute
    {
        /// <summary>
        /// name gives the provider of the values the marked element may take.
        /// </summary>
        public ValueProviderAttribute([NotNull] string name)
        {
            Name = name;
        }

        /// <summary>
        /// Set only in the constructor; marked as never null.
        /// </summary>
        [NotNull]
        public string Name { get; private set; }
    }

    ///<summary>
    /// Indicates that the marked parameter takes the name of a parameter of the calling method.
    ///</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute { }

    ///<summary>
    /// Indicates that the marked method raises the property changed notification.
    ///</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// Without an argument, ParameterName stays null.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }
        /// <summary>
        /// parameterName names the method parameter that holds the property name.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
        {
            ParameterName = parameterName;
        }

        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        [CanBeNull]
        public string ParameterName { get; private set; }
    }

    ///<summary>
    /// Indicates whether the marked element needs to be localized.
    ///</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Read-only, and set only in the constructor.
        /// </summary>
        readonly bool myRequired;
        /// <summary>
        /// With no argument, localization counts as required.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) { }
        public LocalizationRequiredAttribute(bool required)
        {
            myRequired = required;
        }

        public bool Required { get { return myRequired; } }
    }

    ///<summary>
    /// Indicates that the type which marked or derived from the marked type does not support equality operator.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute { }

    ///<summary>
    /// When applied to an attribute class, requires types marked with it to derive from the given base type.
    ///</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// Attribute classes marked with this must derive from baseType.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// Set once in the constructor; marked as never null.
        /// </summary>
        [NotNull]
        public Type BaseType { get; private set; }
    }
}
