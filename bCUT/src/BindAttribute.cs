/*
 * Marks a field with the grid column it binds to and, optionally, a validator type.
 * CreateValidator reads these marks back through reflection and builds a new validator instance on
 * each call.
 */
using System;
using System.Reflection;

namespace CyteRel.bCUT
{
    [AttributeUsage(AttributeTargets.Field)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    class BindAttribute : Attribute
    {
        private readonly Type _validator;
        private readonly int _gridColumn;

        public BindAttribute(Int32 gridColumn)
        {
            _gridColumn = gridColumn;
            _validator = null;
        }

        public BindAttribute(Int32 gridColumn, Type validator)
        {
            _gridColumn = gridColumn;
            _validator = validator;
        }

        public static CellValidator CreateValidator(FieldInfo fInfo)
        {
            foreach (Attribute attr in Attribute.GetCustomAttributes(fInfo))
            {
                BindAttribute bAttr = attr as BindAttribute;
                if (bAttr != null && bAttr._validator != null)
                {
                    // The validator type must have a public parameterless constructor and derive
                    // from CellValidator, otherwise the lookup or the cast fails; the first mark
                    // that carries a validator wins.
                    return (CellValidator)bAttr._validator.GetConstructor(Type.EmptyTypes).Invoke(null);
                }
            }
            return null;
        }

        public int GridColumn
        {
            get { return _gridColumn; }
        }
    }
}
