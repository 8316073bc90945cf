/*
 * Builds a Swagger 2 document from ServiceStack's registered REST routes by reflecting over each
 * request DTO type. `Generate` walks the route map, `GeneratePath` creates one operation per
 * allowed verb, and each operation gets parameters, responses and tags from its request type.
 * Schemas are built recursively by `CreateSchema` and `FillSchema` into one shared `Definitions`
 * dictionary. Named types are registered there before they are filled, so recursive types end in a
 * `$ref` instead of looping. A final `CleanSchema` pass over every definition clears
 * parameter-location markers and drops required names whose properties were moved out into
 * parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using ServiceStack.Text;
using ServiceStack.WebHost.Endpoints;
using Swagger2.Common;
using Swagger2.Common.Attributes;
using Swagger2.Common.DTO;
using Swagger2.Export.Contracts;

namespace Swagger2.Export
{
    public class Exporter
    {
        private readonly IInfoProvider _infoProvider;
        

        public Exporter(IInfoProvider infoProvider)
        {
            _infoProvider = infoProvider;
        }
        
        /// <summary>
        /// A Swagger type and format pair. `Format` stays null when the type alone is enough.
        /// </summary>
        private class DataType 
        { 
           public string Type { get; set; }
           public string Format {get; set;} 
        }
        
        /// <summary>
        /// Maps CLR types straight to Swagger primitives. `StdTypeName` returns null for these
        /// types, so they are always inlined and never become definitions. Nullable wrappers are
        /// removed in `CreateSchema` before this lookup, so `int?` finds the `int` entry.
        /// </summary>
        private static readonly Dictionary<Type, DataType> DataTypes = new Dictionary<Type, DataType> 
        { 
            {typeof(string), new DataType {Type="string"}},
            {typeof(Uri), new DataType {Type="string", Format="uri"}},
            {typeof(Guid), new DataType {Type="string", Format="guid"}},
            {typeof(DateTime), new DataType {Type="string", Format="date-time"}}, 
            {typeof(byte[]), new DataType {Type="string", Format="byte"}},
            {typeof(int), new DataType {Type="integer", Format="int32"}},
            {typeof(uint), new DataType {Type="integer", Format="uint32"}},
            {typeof(long), new DataType {Type="integer", Format="int64"}},
            {typeof(ulong), new DataType {Type="integer", Format="uint64"}},
            {typeof(float), new DataType {Type="number", Format="float"}},
            {typeof(double), new DataType {Type="number", Format="double"}},
            {typeof(bool), new DataType {Type="boolean"}},
            {typeof(object), new DataType {Type="object"}},
            {typeof(JsonObject), new DataType {Type="object"}},
            {typeof(byte), new DataType {Type="integer", Format="uint8"}},
            {typeof(sbyte), new DataType {Type="integer", Format="int8"}},
            {typeof(decimal), new DataType { Type="number", Format="decimal" }},
            {typeof(char), new DataType { Type="string", Format="char" }},
            {typeof(short), new DataType { Type="integer", Format="int16" }},
            {typeof(ushort), new DataType { Type="integer", Format="uint16" }},
        };

        /// <summary>
        /// Attribute types whose data already becomes Swagger fields elsewhere. `FillAttributes`
        /// skips exact matches of these types so they are not also listed as raw attributes.
        /// Subclasses are not skipped, because the test is type equality.
        /// </summary>
        private static readonly Type[] ParsedAttributes =
        {
            typeof(ApiAttribute),
            typeof(DataContractAttribute),
            typeof(RouteAttribute),
            typeof(TagAttribute)
        };

        /// <summary>
        /// Only attributes declared on the type itself are read. If several carry a description,
        /// the last one enumerated wins.
        /// </summary>
        private void CheckDescription(Operation operation, Type type)
        {
            foreach (var attr in type.GetCustomAttributes(typeof(ApiAttribute), false).OfType<ApiAttribute>().Where(attr => attr.Description != null))
            {
                operation.Description = attr.Description;
            }
        }

        private void CheckDescription(Schema schema, Type type)
        {
            foreach (var attr in type.GetCustomAttributes(typeof(ApiAttribute), false).OfType<ApiAttribute>().Where(attr => attr.Description != null))
            {
                schema.Description = attr.Description;
            }
        }
        
        /// <summary>
        /// Returns the definition key for types that are shared by `$ref`, or null for types that
        /// are inlined. Null is returned for generic names (containing a backtick), array names
        /// (containing '['), mapped primitives and anything under "System.". A nested type
        /// `My.Outer+Req` becomes `My.Outer_Req`, and a `DataContract` `Name`, when set, replaces
        /// the whole key.
        /// </summary>
        private string StdTypeName(Type type)
        {
            if (type.FullName.Contains("`") || type.FullName.Contains("[") || DataTypes.ContainsKey(type) || type.FullName.StartsWith("System."))
            {
                return null;
            }

            var name = type.FullName.Replace("+", "_");
            foreach (var attr in type.GetCustomAttributes(typeof(DataContractAttribute), false).OfType<DataContractAttribute>()
                .Where(da => da.Name != null))
            {
                name = attr.Name;
            }

            return name;
        }

        /// <summary>
        /// Inherited attributes count here, so a `DataContract` on a base class makes every derived
        /// type opt-in: only `DataMember` properties are kept.
        /// </summary>
        private bool HasDataContract(Type type)
        {
            return type.GetCustomAttributes(typeof(DataContractAttribute), true).Length > 0;
        }

        /// <summary>
        /// Walks up the base-type chain until it finds a generic dictionary, a generic enumerable
        /// or an array. For example, `class Tags : List&lt;string&gt;` fails on itself, then
        /// matches `List&lt;string&gt;` and gives "array" of `string`. Dictionaries are tested
        /// first because they are also enumerable, and their item type is the second generic
        /// argument. Reaching null or `object` gives null for both outputs, as happens for `string`
        /// and `Nullable&lt;int&gt;`.
        /// </summary>
        private void ComplexType(out string complex, out Type items, Type type)
        {
            while (true)
            {
                // Both out parameters must be assigned on every return path, so they are reset at
                // the top of each pass.
                complex = null;
                items = null;

                if (type == null || type == typeof(object)) { return; }

                if (type.IsGenericType)
                {
                    if (typeof(IDictionary).IsAssignableFrom(type) || type.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                    {
                        complex = "object";
                        items = type.GetGenericArguments()[1];
                        return;
                    }

                    if (typeof(IEnumerable).IsAssignableFrom(type))
                    {
                        complex = "array";
                        items = type.GetGenericArguments()[0];
                        return;
                    }
                }

                if (type.IsArray)
                {
                    complex = "array";
                    items = type.GetElementType();
                    return;
                }

                type = type.BaseType;
            }
        }

        /// <summary>
        /// True for null, any reference type and `Nullable&lt;T&gt;`; false only for plain value
        /// types.
        /// </summary>
        private static bool IsNullable(Type type)
        {
            return type == null || type.IsValueType == false || Nullable.GetUnderlyingType(type) != null;
        }

        /// <summary>
        /// Adds one property to the parent schema. The name comes from the property, then
        /// `DataMember.Name`, then `ApiMember.Name`, with later sources overriding earlier ones.
        /// The description comes from `ApiMember`, then `Description`. The field is marked required
        /// when `DataMember` or `ApiMember` says so, or when `ApiMember`'s parameter type is
        /// "path". Under a data contract, properties without `DataMember` are skipped entirely.
        /// </summary>
        private void GenerateField(Definitions definitions, Schema schema, PropertyInfo property, bool contract)
        {
            var name = property.Name;
            string description = null;
            bool? isRequired = null;
            string paramType = null;
            
            var dataMemberAttrs = (DataMemberAttribute[]) property.GetCustomAttributes(typeof(DataMemberAttribute), true);
            if (contract && dataMemberAttrs.Length == 0)
            {
                return;
            }

            foreach (var dma in dataMemberAttrs)
            {
                if (dma.Name != null)
                {
                    name = dma.Name;
                }
                if ( dma.IsRequired )
                {
                    isRequired = dma.IsRequired;
                }
            }

            foreach (var apiMemberAttr in (ApiMemberAttribute[]) property.GetCustomAttributes(typeof(ApiMemberAttribute), true))
            {
                if ( apiMemberAttr.Name != null )
                {
                    name = apiMemberAttr.Name;
                }
                if ( apiMemberAttr.Description != null )
                {
                    description = apiMemberAttr.Description;
                }
                if ( apiMemberAttr.ParameterType != null )
                {
                    paramType = apiMemberAttr.ParameterType;
                }
                if (apiMemberAttr.IsRequired || paramType == "path")
                {
                    isRequired = true;
                }
            }

            foreach (var attr in (DescriptionAttribute[]) property.GetCustomAttributes(typeof(DescriptionAttribute), false))
            {
                if (attr.Description != null)
                {
                    description = attr.Description;
                }
            }

            var type = property.PropertyType;
            var schemaT = CreateSchema(definitions, type);
            // When the property schema is a `$ref`, the description and `In` are written onto the
            // shared definition. For example, two `Address` properties with different descriptions
            // leave whichever was processed last on the `Address` definition.
            var lastSchema = schemaT.Ref != null ? definitions[schemaT.Ref.Split('/').Last()] : schemaT;

            if (description != null)
            {
                lastSchema.Description = description;
            }
            
            if (isRequired.HasValue && isRequired.Value)
            {
                if ( schema.Required == null )
                {
                    schema.Required = new List<string>();
                }
                if (!schema.Required.Contains(name))
                {
                    schema.Required.Add(name);
                }
            }
            if (paramType != null)
            {
                lastSchema.In = paramType;
            }

            if (schema.Properties == null)
            {
                schema.Properties = new Dictionary<string, Schema>();
            }
            // Uses indexer assignment, so a later property that maps to the same name replaces the
            // earlier one.
            schema.Properties[name] = schemaT;
        }

        private static string DumpTypes(IEnumerable<Type> types)
        {
            return "[ " + types.Select(t => t.Name).Join(", ") + "]";
        }
        
        /// <summary>
        /// Produces a readable generic name by cutting the name at the backtick and appending the
        /// argument names recursively. For example, `List&lt;My.Foo&gt;`, whose full name is
        /// "System.Collections.Generic.List`1[[My.Foo, ...]]", becomes
        /// "System.Collections.Generic.List&lt;My.Foo&gt;".
        /// </summary>
        private static string NiceName(Type type)
        {
            if (type == null)
            {
                return null;
            }
            var name = type.FullName;

            if ( !type.IsGenericType )
            {
                return name;
            }
            
            var idx = name.IndexOf("`", StringComparison.Ordinal);
            if ( idx > 0 )
            {
                name = name.Remove(idx);
            }

            var targs = type.GetGenericArguments();

            name +=  "<" + targs.Select(NiceName).Join(", ") + ">";

            return name;
        }

        /// <summary>
        /// Lists non-framework interfaces, meaning any namespace not starting with "System".
        /// Interfaces inherited by another listed interface are dropped, so if `IFoo : IBar` and
        /// both are implemented, only `IFoo` is kept. `schema.Interfaces` stays null when nothing
        /// survives the namespace filter.
        /// </summary>
        private void FillInterfaces(Schema schema, Type type)
        {
            var interfaces = type.Interfaces()
                .Where(i => i.Namespace != null && !i.Namespace.StartsWith("System"))
                .ToList();

            if (interfaces.Count > 0)
            {
                var remove = interfaces.SelectMany(i => i.GetInterfaces());
                
                interfaces.RemoveAll(i => remove.Contains(i));

                schema.Interfaces = interfaces
                    .Select(NiceName)
                    .ToList();
            }
        }

        private void FillAssembly(Schema schema, Type type)
        {
            schema.Assembly = type.Assembly.GetName().Name;
        }

        /// <summary>
        /// Records each remaining class-level attribute by full name, skipping names that start
        /// with "__". Every non-null public property value is stored as a string. `Attributes` and
        /// `Arguments` are created lazily, so they stay null when there is nothing to add.
        /// </summary>
        private void FillAttributes(Schema schema, Type type)
        {
            foreach (var attr in type.GetCustomAttributes(false))
            {
                var attrType = attr.GetType();
                if (!ParsedAttributes.Contains(attrType) && !attrType.FullName.StartsWith("__"))
                {
                    if (schema.Attributes == null)
                    {
                        schema.Attributes = new List<AttributeDTO>();
                    }

                    var a = new AttributeDTO {Name = attrType.FullName};
                    schema.Attributes.Add(a);

                    foreach (var prop in attrType.GetProperties())
                    {
                        var pname = prop.Name;
                        var pval = attr.GetPropertyValue(pname);
                        if (pval != null)
                        {
                            if (a.Arguments == null)
                            {
                                a.Arguments = new Dictionary<string, string>();
                            }
                            a.Arguments[pname] = pval.ToString();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The order matters: collections other than mapped types first, then mapped primitives, then other System types as
        /// opaque objects, then enums, and finally classes expanded property by property.
        /// </summary>
        private void FillSchema(Definitions definitions, Schema schema, Type type, bool nullable = false)
        {
            var hasDataContract = HasDataContract(type);
            CheckDescription(schema, type);

            string complex;
            Type items;
            ComplexType(out complex, out items, type);

            // The `DataTypes` check keeps `byte[]` as a string with format "byte" instead of an
            // array of uint8.
            if (complex == "array" && !DataTypes.ContainsKey(type))
            {
                schema.Type = complex;
                schema.Items = CreateSchema(definitions, items);
                return;
            }

            // Dictionaries become an object whose `additionalProperties` is the value schema. Key
            // types are not recorded.
            if (complex == "object")
            {
                schema.Type = complex;
                schema.AdditionalProperties = CreateSchema(definitions, items);
                return;
            }

            if (DataTypes.ContainsKey(type))
            {
                var dt = DataTypes[type];
                if (dt != null)
                {
                    schema.Type = dt.Type;
                    schema.Format = dt.Format;
                    if (nullable)
                    {
                        schema.Nullable = true;
                    }
                }
                return;
            }

            // Unmapped framework types become opaque objects whose format is the short type name,
            // for example `TimeSpan`. Because this runs before the enum check, framework enums
            // such as `DayOfWeek` also land here rather than getting an enum list.
            if (type.FullName.StartsWith("System."))
            {
                schema.Type = "object";
                schema.Format = type.Name;
                if (nullable)
                {
                    schema.Nullable = true;
                }
                return;
            }

            // Assembly and attribute data are only recorded for enums and for classes expanded
            // below.
            FillAssembly(schema, type);
            FillAttributes(schema, type);

            if (type.IsEnum)
            {
                // Enums are emitted as strings listing member names only. Numeric values are not
                // recorded.
                schema.Type = "string";
                schema.Enum = new Common.DTO.Enum();
                foreach (var name in type.GetEnumNames())
                {
                    schema.Enum.Add(name);
                }
                return;
            }
            
            FillInterfaces(schema, type);

            // Public instance properties, including inherited ones, each go through
            // `GenerateField`.
            foreach (var property in type.GetProperties())
            {
                GenerateField(definitions, schema, property, hasDataContract);
            }
        }

        /// <summary>
        /// Unwraps `Nullable&lt;T&gt;` first, then either shares the type as a definition or
        /// inlines it.
        /// </summary>
        private Schema CreateSchema(Definitions definitions, Type type)
        {
            var ulT = Nullable.GetUnderlyingType(type);
            if (ulT != null )
            {
                type = ulT;
            }
            var name = StdTypeName(type);
            bool stdType = name != null;

            var schema = new Schema();
            if (stdType)
            {
                // The definition is registered before it is filled. A self-referencing class such
                // as `Node { Node Next }` then finds its own key during recursion and gets a
                // `$ref` back instead of recursing forever.
                if (!definitions.ContainsKey(name))
                {
                    definitions[name] = schema;
                    FillSchema(definitions, schema, type);
                }

                // Callers of a named type always receive a new ref-only schema, never the
                // definition object itself.
                schema = new Schema {Ref = $"#/definitions/{name}"};
            }
            else
            {
                // The nullable flag is set only when a wrapper was removed. For example, `int?`
                // gives integer/int32 with `Nullable` true.
                FillSchema(definitions, schema, type, ulT != null);
            }
            
            return schema;
        }

        /// <summary>
        /// Replaces a ref-only schema with the definition it points to, found by the last path
        /// segment, so later edits land on the shared definition.
        /// </summary>
        private void UnrefSchema(Definitions definitions, ref Schema schema)
        {
            if (schema.Ref != null)
            {
                var name = schema.Ref.Split('/').Last();
                schema = definitions[name];
            }
        }


        /// <summary>
        /// Converts one property schema into a parameter. `In` falls back to the method's default.
        /// A path segment written as `{Name*}` makes the parameter greedy: with name "Path" and
        /// path "/files/{Path*}", the parameter is named "Path*". `Required` is only ever set to
        /// true here, never cleared.
        /// </summary>
        private Parameter S2P(Definitions definitions, string name, Schema schema, string default_in, bool required, string path)
        {
            UnrefSchema(definitions, ref schema);

            var param = schema.ToData<Parameter>();
            param.In = param.In ?? default_in;

            if (param.In == "path" && path.Contains("{" + name + "*}"))
            {
                param.Name = name + "*";
                param.Greedy = true;
            }
            else
            {
                param.Name = name;
            }

            if (required)
            {
                param.Required = true;
            }

            return param;
        }
        
        /// <summary>
        /// Moves non-body properties out into separate parameters, and whatever remains becomes a
        /// single "body" parameter. This removes properties from the schema it is given.
        /// </summary>
        private ParametersList CreateParameters(Definitions definitions, Operation operation, ref Schema schema, string typename, string default_in, string path)
        {

            var parameters = new ParametersList();

            // Because the schema is unreferenced first, removing properties below edits the shared
            // definition whenever a `$ref` was passed in.
            UnrefSchema(definitions, ref schema);

            if (schema.Properties != null)
            {
                var remove = new List<string>();
                foreach (var kvp in schema.Properties)
                {
                    var pname = kvp.Key;
                    var pval = kvp.Value;
                    // A property with no explicit `In` takes the method default: query for
                    // GET-like verbs, body otherwise.
                    var pin = pval.In ?? default_in;
                    if (Constants.NonBodyIns.Contains(pin))
                    {
                        var param = S2P(definitions, pname, pval, default_in, schema.Required != null && schema.Required.Contains(pname), path);
                        parameters.Add(param);
                        remove.Add(pname);
                    }
                }

                // Removal is deferred because changing a dictionary while enumerating it throws
                // `InvalidOperationException`.
                foreach (var rname in remove)
                {
                    schema.Properties.Remove(rname);
                }

                if (schema.Properties.Count > 0)
                {
                    // Register the schema with the definitions
                    var body = new Parameter
                    {
                        Name = "body", Description = schema.Description, In ="body"
                    };

                    // Generic and array type names do not become definition keys, so the remaining
                    // body schema is inlined.
                    if ( typename.Contains("`") || typename.Contains("[") )
                    {
                        body.Schema = schema;
                    }
                    else
                    {
                        // Stores the reduced schema under the type's `FullName`, replacing any
                        // definition already held under that key.
                        definitions[typename] = schema;
                        body.Schema = new Schema { Ref = $"#/definitions/{typename}" };
                    }
                    parameters.Add(body);
                }
            }
            
            operation.RequestType = new Schema { Ref = $"#/definitions/{typename}" };
            return parameters;
        }

        private void GenerateParameters(Definitions definitions, Operation operation, Type type, string method, string path)
        {
            CreateSchema(definitions, type);
            var schema = new Schema();
            FillSchema(definitions, schema, type);

            var parameters = CreateParameters(definitions, operation, ref schema, type.FullName, Constants.GetLikeMethods.Contains(method) ? "query" : "body", path);

            // JSON is added to `Consumes` only when properties remain for a body.
            if ((schema.Properties != null) && (schema.Properties.Count > 0))
            {
                if (operation.Consumes == null)
                {
                    operation.Consumes = new MediaTypeList();
                }
                if (!operation.Consumes.Contains("application/json"))
                {
                    operation.Consumes.Add("application/json");
                }
            }

            operation.Parameters = parameters;
        }

        /// <summary>
        /// The first generic interface assignable to `IReturn` is taken as `IReturn&lt;T&gt;`, and
        /// its `T` becomes the schema of the 200 response. Without one, a plain "Success" 200 with
        /// no schema is emitted.
        /// </summary>
        private void GenerateResponses(Definitions definitions, Operation operation, Type type)
        {
            var responses = new Responses();

            var itfc = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && typeof(IReturn).IsAssignableFrom(i))?.GetGenericArguments();

            if (itfc != null && itfc.Length > 0)
            {
                if (operation.Produces == null)
                {
                    operation.Produces = new MediaTypeList();
                }
                if (!operation.Produces.Contains("application/json"))
                {
                    operation.Produces.Add("application/json");
                }

                var retType = itfc[0];
                var schema = CreateSchema(definitions, retType);
                // For a named return type this is a ref-only schema, so only its `In` is cleared
                // here; the definition itself is cleaned in `Generate`.
                CleanSchema(schema);
                responses[200] = new Response() { Description = "Success", Schema = schema };
            }

            if (responses.Count == 0)
            {
                responses[200] = new Response { Description = "Success" };
            }

            operation.Responses = responses;
        }

        /// <summary>
        /// Merges tags from every `TagAttribute` declared directly on the type, with duplicates
        /// removed. `Tags` stays null when there are none.
        /// </summary>
        private void GenerateTags(Operation operation, Type type)
        {
            var typeTags = type.GetCustomAttributes(typeof(TagAttribute), false)
                .OfType<TagAttribute>()
                .SelectMany(attr => attr.Tags)
                .Distinct()
                .ToList();
            if (typeTags.Count > 0)
            {
                operation.Tags = typeTags;
            }
        }
        
        private Operation GenerateOperation(Definitions definitions, RestPath rest, string method)
        {
            var op = new Operation
            {
                Summary = rest.Summary,
                Notes = rest.Notes,
                Assembly = rest.RequestType.Assembly.GetName().Name
            };
            
            CheckDescription(op, rest.RequestType);
            
            GenerateParameters(definitions, op, rest.RequestType, method, rest.Path);
            GenerateResponses(definitions, op, rest.RequestType);
            GenerateTags(op, rest.RequestType);
            
            return op;
        }
        
        private void GeneratePath(Paths paths, Definitions definitions, RestPath rest)
        {
            // Any request type whose full name contains "Swagger" anywhere produces no path.
            if (rest.RequestType.FullName.Contains("Swagger"))
            {
                return;
            }

            var path = rest.Path;
            
            // Several routes with the same path share one `PathItem`. A later route's operation
            // for the same verb replaces the earlier one.
            if (!paths.ContainsKey(path))
            {
                paths[path] = new PathItem();
            }
            
            var item = paths[path];

            foreach (var method in Constants.OperationNames)
            {
                var m = method.ToUpper();
                if (!rest.AllowsAllVerbs)
                {
                    // Verbs are matched by substring. For example, `AllowedVerbs` "GET,POST" with
                    // operation name "get" becomes "GET" and matches. A null `AllowedVerbs`
                    // matches nothing.
                    if (!(rest.AllowedVerbs ?? "").Contains(m))
                    {
                        continue;
                    }
                }
                item.SetPropertyValue(method, GenerateOperation(definitions, rest, m));
            }
        }
        
        /// <summary>
        /// Clears `In` recursively, because it only marks parameter location and means nothing
        /// inside definitions or responses. It also prunes `Required` names no longer present in
        /// `Properties`, since `CreateParameters` may have removed them, and nulls `Required` when
        /// it becomes empty. `$ref` targets are not followed.
        /// </summary>
        private void CleanSchema(Schema schema)
        {
            schema.In = null;
            if (schema.Properties != null)
            {
                foreach (var prop in schema.Properties)
                {
                    CleanSchema(prop.Value);
                }
            }

            if (schema.AdditionalProperties != null)
            {
                CleanSchema(schema.AdditionalProperties);
            }
            if (schema.Items != null)
            {
                CleanSchema(schema.Items);
            }
            if ( schema.AllOf != null )
            {
                foreach (var sch in schema.AllOf)
                {
                    CleanSchema(sch);
                }
            }

            if (schema.Required != null)
            {
                schema.Required.RemoveAll(p => !schema.Properties.ContainsKey(p));
                if (schema.Required.Count == 0)
                {
                    schema.Required = null;
                }
            }
        }

        /// <summary>
        /// Reads routes from the static ServiceStack host, so routes must already be registered
        /// when this runs. Request types carrying `ExcludeFromSwagger`, including through
        /// inheritance, are skipped.
        /// </summary>
        public T Generate<T>() where T : Common.DTO.Swagger2, new()
        {
            var paths = new Paths();
            var definitions = new Definitions();

            foreach (var kvp in EndpointHost.ServiceManager.ServiceController.RestPathMap)
            {
                foreach (var rest in kvp.Value.Where(rest => rest.RequestType.GetCustomAttributes(typeof(ExcludeFromSwaggerAttribute), true).Length == 0))
                {
                    GeneratePath(paths, definitions, rest);
                }
            }

            // Cleaning waits until every path is generated, so each definition is pruned only
            // after all parameter extraction has finished changing it.
            foreach (var kvp in definitions)
            {
                CleanSchema(kvp.Value);
            }

            var doc = new T {Paths = paths, Definitions = definitions};

            return doc;
        }

    }
}
