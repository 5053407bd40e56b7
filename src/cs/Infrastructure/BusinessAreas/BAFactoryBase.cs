/*
 * Maps a requested interface to a concrete class that a subclass names by assembly and class
 * strings, and builds a new instance of it on every GetObject call through its parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Encore.BusinessAreas.Infrastructure.Contracts
{
    public abstract class BAFactoryBase
    {
        public class TypeDefinition
        {
            public string AssemblyName { get; set; }

            public string ClassName { get; set; }

            public Type Interface { get; set; }
        }

        protected abstract IEnumerable<TypeDefinition> RegisterSupportedTypes();

        public T GetObject<T>()
        {
            // First throws when no registered definition matches T.
            TypeDefinition definition = RegisterSupportedTypes().First(type => type.Interface == typeof(T));

            return (T)Activator.CreateInstance(Assembly.Load(definition.AssemblyName).GetType(definition.ClassName, true));
        }
    }
}
