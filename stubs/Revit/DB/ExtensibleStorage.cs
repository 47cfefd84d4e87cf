// Stand-in for the Revit API: extensible storage, the add-in's own data kept on elements. A schema
// (made once a session, found by its GUID or in the list of all schemas) names string fields; an
// element holds at most one entity of each schema.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Schema
    {
        private static readonly List<Schema> s_all = new List<Schema>();
        internal readonly List<string> m_fields = new List<string>();

        internal Schema(Guid guid, string name) { GUID = guid; SchemaName = name; }

        public Guid GUID { get; }
        public string SchemaName { get; }

        public static Schema Lookup(Guid guid) { return s_all.FirstOrDefault(s => s.GUID == guid); }
        public static IList<Schema> ListSchemas() { return s_all.ToList(); }

        internal static Schema Add(Schema schema)
        {
            if (Lookup(schema.GUID) != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A schema with this GUID already exists.");
            s_all.Add(schema);
            return schema;
        }
    }

    public partial class SchemaBuilder
    {
        private readonly Guid m_guid;
        private string m_name = "";
        private readonly List<string> m_fields = new List<string>();

        public SchemaBuilder(Guid guid) { m_guid = guid; }

        public void SetSchemaName(string name) { m_name = name; }

        /// <summary>Only string fields are kept here.</summary>
        public void AddSimpleField(string fieldName, Type fieldType)
        {
            // Unlike Revit, whose schemas also take numeric, id and other field types, this stub
            // throws for every type but string.
            if (fieldType != typeof(string))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The stand-in keeps string fields only.");
            m_fields.Add(fieldName);
        }

        public Schema Finish()
        {
            Schema schema = new Schema(m_guid, m_name);
            schema.m_fields.AddRange(m_fields);
            return Schema.Add(schema);
        }
    }

    public partial class Entity
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        /// <summary>An invalid entity, as GetEntity gives where an element has none of the schema.</summary>
        public Entity() { }

        public Entity(Schema schema) { Schema = schema; }

        public Schema Schema { get; }

        public bool IsValid() { return Schema != null; }

        public void Set<T>(string fieldName, T value)
        {
            if (!Schema.m_fields.Contains(fieldName))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The schema has no field " + fieldName + ".");
            m_values[fieldName] = (string)(object)value;
        }

        public T Get<T>(string fieldName)
        {
            if (!Schema.m_fields.Contains(fieldName))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The schema has no field " + fieldName + ".");
            return (T)(object)(m_values.TryGetValue(fieldName, out string v) ? v : "");
        }

        internal Entity Copy()
        {
            Entity e = new Entity(Schema);
            foreach (KeyValuePair<string, string> kv in m_values) e.m_values.Add(kv.Key, kv.Value);
            return e;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private Dictionary<Guid, Entity> m_entities = new Dictionary<Guid, Entity>();

        public Entity GetEntity(Schema schema)
        {
            return m_entities.TryGetValue(schema.GUID, out Entity e) ? e.Copy() : new Entity();
        }

        public void SetEntity(Entity entity)
        {
            Dictionary<Guid, Entity> old = m_entities;
            Document.Modify(() => m_entities = old);
            m_entities = new Dictionary<Guid, Entity>(m_entities) { [entity.Schema.GUID] = entity.Copy() };
        }
    }
}
