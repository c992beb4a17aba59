/*
 * Builds a public class for each name in an in-memory dynamic assembly, with properties that carry
 * NEST mapping attributes, so search documents can be typed from a field list known only at run
 * time. One shared instance keeps every built type in a dictionary keyed by name.
 * GetOrCreateIndexType checks that dictionary under an upgradeable read lock and takes the write
 * lock only to build a missing type. DefineProperties then gives each property a backing field, a
 * getter, a setter and a Text or Keyword attribute. A later call with the same name returns the
 * cached type even if its property list differs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using Fennetor.Core.Logging;
using Nest;

internal class DynamicIndexTypeFactory
{
	/// <summary>
	/// Lazy with ExecutionAndPublication runs the private constructor at most once, even when
	/// threads race on first access.
	/// </summary>
	private static readonly Lazy<DynamicIndexTypeFactory> instance = new Lazy<DynamicIndexTypeFactory>(() => new DynamicIndexTypeFactory(), LazyThreadSafetyMode.ExecutionAndPublication);

	private readonly ModuleBuilder moduleBuilder;

	private readonly ConcurrentDictionary<string, Type> types;

	private long typeCount;

	private readonly ReaderWriterLockSlim typesLock;

	private DynamicIndexTypeFactory()
	{
		AssemblyBuilderAccess access = AssemblyBuilderAccess.Run;
		// Run access keeps the assembly in memory only, and every generated type is defined in the
		// single module made on the next line.
		AssemblyBuilder assemblyBuilder = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Fennetor.ElastSearch.Mappings"), access);
		moduleBuilder = assemblyBuilder.DefineDynamicModule("Fennetor.ElastSearch.Mappings");
		types = new ConcurrentDictionary<string, Type>();
		typeCount = 1L;
		typesLock = new ReaderWriterLockSlim();
	}

	public static DynamicIndexTypeFactory Instance
	{
		get { return instance.Value; }
	}

	/// <summary>
	/// Returns the type cached under name, or builds it from properties. In each tuple, Item1 gives
	/// the property's name and kind and Item2 its CLR type; Item3 is not read. A null name makes
	/// the dictionary lookup throw ArgumentNullException.
	/// </summary>
	public Type GetOrCreateIndexType(string name, IReadOnlyCollection<Tuple<SearchProperty, Type, object>> properties, IBasicLogger logger)
	{
		if (properties == null)
		{
			throw new ArgumentNullException("properties");
		}
		// Every caller takes this upgradeable lock, which only one thread holds at a time, so
		// lookups and builds run one after another and a name is never defined twice in the
		// module.
		typesLock.EnterUpgradeableReadLock();
		try
		{
			Type value;
			if (types.TryGetValue(name, out value))
			{
				return value;
			}
			typesLock.EnterWriteLock();
			// Checks the cache again after taking the write lock; this return still passes through
			// finally, which releases both locks.
			if (types.TryGetValue(name, out value))
			{
				return value;
			}
			logger.Trace("Index class '{0}' will be generated", name);
			TypeBuilder typeBuilder = moduleBuilder.DefineType(name, TypeAttributes.Public);
			typeBuilder.DefineDefaultConstructor(MethodAttributes.Public | MethodAttributes.RTSpecialName | MethodAttributes.SpecialName);
			// Marks the class with ElasticsearchType, whose Name is the same string as the type
			// name.
			CustomAttributeBuilder attributeBuilder = new CustomAttributeBuilder(typeof(ElasticsearchTypeAttribute).GetConstructor(Type.EmptyTypes), new object[0], new PropertyInfo[1]
			{
				typeof(ElasticsearchTypeAttribute).GetProperty("Name")
			}, new object[1] { name });
			typeBuilder.SetCustomAttribute(attributeBuilder);
			DefineProperties(typeBuilder, properties.ToList(), logger);
			Type typeToAdd = typeBuilder.CreateTypeInfo();
			types.TryAdd(name, typeToAdd);
			Interlocked.CompareExchange(ref typeCount, types.Count, types.Count);
			logger.Trace("Index class '{0}' created with '{1}' properties", name, properties.Count);
			return typeToAdd;
		}
		finally
		{
			// The write lock is held only on the build path, and it must be released before the
			// upgradeable lock it was taken under.
			if (typesLock.IsWriteLockHeld)
			{
				typesLock.ExitWriteLock();
			}
			typesLock.ExitUpgradeableReadLock();
		}
	}

	private void DefineProperties(TypeBuilder typeBuilder, IReadOnlyCollection<Tuple<SearchProperty, Type, object>> properties, IBasicLogger logger)
	{
		using (IEnumerator<Tuple<SearchProperty, Type, object>> enumerator = properties.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Tuple<SearchProperty, Type, object> current = enumerator.Current;
				SearchProperty property = current.Item1;
				string propertyName = property.PropertyName();
				// A property called Id, as TextUtil judges equality, becomes Original_Id, which
				// gives field _Original_Id and accessors get_Original_Id and set_Original_Id.
				if (TextUtil.AreEqual("Id", propertyName))
				{
					propertyName = "Original_" + propertyName;
				}
				logger.Trace("Index property '{0}' will be created", propertyName);
				Type type = current.Item2;
				FieldBuilder fieldBuilder = typeBuilder.DefineField("_" + propertyName, type, FieldAttributes.Private);
				PropertyBuilder propertyBuilder = typeBuilder.DefineProperty(propertyName, PropertyAttributes.HasDefault, type, null);
				MethodBuilder methodBuilder = typeBuilder.DefineMethod("get_" + propertyName, MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.SpecialName, type, Type.EmptyTypes);
				MethodBuilder methodBuilder2 = typeBuilder.DefineMethod("set_" + propertyName, MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.SpecialName, null, new Type[1] { type });
				ILGenerator iLGenerator = methodBuilder.GetILGenerator();
				// Getter IL pushes this, loads the backing field and returns it.
				iLGenerator.Emit(OpCodes.Ldarg_0);
				iLGenerator.Emit(OpCodes.Ldfld, fieldBuilder);
				iLGenerator.Emit(OpCodes.Ret);
				ILGenerator iLGenerator2 = methodBuilder2.GetILGenerator();
				// Setter IL pushes this and the incoming value, then stores the value in the
				// backing field.
				iLGenerator2.Emit(OpCodes.Ldarg_0);
				iLGenerator2.Emit(OpCodes.Ldarg_1);
				iLGenerator2.Emit(OpCodes.Stfld, fieldBuilder);
				iLGenerator2.Emit(OpCodes.Ret);
				propertyBuilder.SetGetMethod(methodBuilder);
				propertyBuilder.SetSetMethod(methodBuilder2);
				Type attributeType = typeof(TextAttribute);
				IList<PropertyInfo> customAttributePropertyInfos = new List<PropertyInfo>
				{
					attributeType.GetProperty("Name")
				};
				IList<object> customAttributeValues = new List<object> { propertyName };
				// Extended properties get a Keyword mapping with Store set to true instead of
				// Text, and both kinds name the field propertyName; for example, an extended Hash
				// yields Keyword with Name Hash and Store true.
				if (property.IsExtended())
				{
					attributeType = typeof(KeywordAttribute);
					customAttributePropertyInfos.Add(attributeType.GetProperty("Store"));
					customAttributeValues.Add(true);
				}
				CustomAttributeBuilder attributeBuilder = new CustomAttributeBuilder(attributeType.GetConstructor(Type.EmptyTypes), new object[0], customAttributePropertyInfos.ToArray(), customAttributeValues.ToArray());
				propertyBuilder.SetCustomAttribute(attributeBuilder);
			}
		}
	}
}
