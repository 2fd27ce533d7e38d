/*
 * Abstract base for geometric elements, making each subclass supply its own value comparison and
 * cloning.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public abstract class MdElement : ICloneable
    {
        public abstract bool ValueEquals(MdElement data);
        public abstract object Clone();

        public MdElement()
        { }
    }
}
