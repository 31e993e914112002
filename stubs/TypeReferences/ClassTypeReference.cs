// Stand-in for ClassTypeReference (Unity inspector type-picker library): ClassTypeReference, ClassExtendsAttribute.
using System;
using UnityEngine;

namespace TypeReferences
{
    // A type kept as its assembly-qualified name, so that it is serialized as text.
    [Serializable]
    public sealed class ClassTypeReference
    {
        [SerializeField] string _classRef;

        public ClassTypeReference() { }
        public ClassTypeReference(Type type) { Type = type; }

        public Type Type
        {
            get => string.IsNullOrEmpty(_classRef) ? null : System.Type.GetType(_classRef);
            set => _classRef = value?.AssemblyQualifiedName;
        }

        public static implicit operator Type(ClassTypeReference reference) => reference?.Type;
        public static implicit operator ClassTypeReference(Type type) => new ClassTypeReference(type);
        public override string ToString() => Type?.FullName ?? "(None)";
    }

    // Limits the types the inspector offers to those deriving from BaseType.
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ClassExtendsAttribute : Attribute
    {
        public Type BaseType { get; }
        public ClassExtendsAttribute(Type baseType) { BaseType = baseType; }
    }
}
