/*
 * Supplies low-level helpers for the importers. These are a string hash whose seed, multiplier and
 * step come from PcitureOptionsClientLayout; three binders that fill delegate fields through
 * reflection; and many one-line wrappers around casts, array allocations, length reads, type
 * handles and string operations. Each binder takes the executing assembly's first module handle in
 * its static constructor. Given metadata tokens, it then resolves a holder type and a target
 * method or constructor, and stores a delegate reaching that target in each non-public static
 * field of the holder. The binders use the wrappers for field and parameter counts, Type arrays,
 * casts of the resolved member and the object type handle.
 */
using RoyalDocumentLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Security;
using System.Threading;
using System.Xml;

using DradaVik.Importers;
	internal sealed class DirectoryAttributeClientLayout
	{
		/// <summary>
		/// Computes a 32-bit hash of the string by folding a value per position into an
		/// accumulator. The starting accumulator, the starting index, the multiplier and the index
		/// step are all read through PcitureOptionsClientLayout.ReadInt32 at fixed offsets, so the
		/// result depends on those stored values as well as on the input. A null string skips the
		/// loop and returns 0, the default of num.
		/// </summary>
		internal static uint IncreaseReference(string reason)
		{
			// num and num2 are declared outside the try so the catch block can report how far the
			// loop had got when something failed.
			uint num = default(uint);
			int num2 = default(int);
			try
			{
				if (reason != null)
				{
					num = (uint)PcitureOptionsClientLayout.ReadInt32(2332);
					num2 = PcitureOptionsClientLayout.ReadInt32(2336);
					// The loop bound is recomputed by StreamOptionsDeploymentOptions on every
					// pass, and the index advances by the step read at offset 2344, so the
					// positions visited depend on that stored step.
					while (num2 < StreamOptionsDeploymentOptions.IncreaseReference(reason))
					{
						// XORs the value that ComponentCollectionDeploymentOptions returns for the
						// current index into the accumulator, then multiplies by the stored
						// factor. The uint product keeps only its low 32 bits in C#'s default
						// unchecked context; a build with overflow checking would throw here
						// instead.
						num = (ComponentCollectionDeploymentOptions.IncreaseReference(reason, num2) ^ num) * (uint)PcitureOptionsClientLayout.ReadInt32(2340);
						num2 += PcitureOptionsClientLayout.ReadInt32(2344);
					}
				}
				return num;
			}
			catch (Exception ex)
			{
				// Passes the exception, the input and the current accumulator and index to
				// ComponentTypeClientLayout.AddState before rethrowing; the bare throw keeps the
				// original stack trace for the caller.
				ComponentTypeClientLayout.AddState(ex, reason, num, num2);
				throw;
			}
		}
	}

	/// <summary>
	/// Binds delegate fields to a method given by metadata tokens, creating a small forwarding
	/// method when the target is an instance method.
	/// </summary>
	internal sealed class VectorLayoutClientLayout
	{
		private static readonly int reason;

		private static readonly int previousGenerator;

		private static readonly int childAddress;

		private static readonly int container;

		private static readonly int parentFilter;

		private static readonly int outputHandle;

		private static readonly int nameID;

		private static readonly int generator;

		private static readonly int urlCount;

		private static readonly int currentCancel;

		private static readonly int sessionID;

		private static readonly int previousSession;

		private static readonly int messageSet;

		private static readonly int syncObjectLength;

		private static readonly int childVersion;

		private static readonly int containerEnabled;

		private static readonly int containerLength;

		private static readonly int pathCount;

		private static readonly int previousUserData;

		private static readonly int rootPropStore;

		/// <summary>
		/// Module handle used to turn the integer tokens passed to ListSymbol into runtime type and
		/// method handles; it keeps its default value unless the static constructor assigns it.
		/// </summary>
		private static readonly ModuleHandle hu;

		static VectorLayoutClientLayout()
		{
			// The handle is taken only when the MulticastDelegate lookup from
			// DriveProviderDeploymentOptions returns a type.
			if (Type.GetTypeFromHandle(DriveProviderDeploymentOptions.IncreaseReference()) != null)
			{
				hu = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
			}
		}

		private int IncreaseReference
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// reason is the token of the holder type whose fields receive delegates, previousGenerator
		/// is the token of the target method, and childAddress is a type token giving generic
		/// context. The value 16777215 for childAddress selects resolution without that context.
		/// Each non-public static field of the holder is then set to a delegate that calls the
		/// target.
		/// </summary>
		public static void ListSymbol(int reason, int previousGenerator, int childAddress)
		{
			Type typeFromHandle;
			MethodInfo topMethod;
			object obj;
			try
			{
				typeFromHandle = Type.GetTypeFromHandle(hu.ResolveTypeHandle(reason));
				if (childAddress == 16777215)
				{
					obj = MethodBase.GetMethodFromHandle(hu.ResolveMethodHandle(previousGenerator));
				}
				else
				{
					obj = MethodBase.GetMethodFromHandle(hu.ResolveMethodHandle(previousGenerator), hu.ResolveTypeHandle(childAddress));
				}
				// The direct cast through ClientSetDeploymentOptions throws if the token resolves
				// to a constructor, so this binder needs a method token; PluginStreamClientLayout
				// and ToolbarEventArgsClientLayout handle constructors.
				topMethod = ClientSetDeploymentOptions.IncreaseReference(obj);
			}
			catch (Exception)
			{
				// Errors while resolving tokens reach the caller unchanged, unlike errors on
				// single fields further down.
				throw;
			}
			// Only static, non-public fields are visited; public fields and instance fields are
			// left alone.
			FieldInfo[] fields = typeFromHandle.GetFields(BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Static);
			for (int i = 0; i < (int)ProcessEventArgsDeploymentOptions.IncreaseReference(fields); i++)
			{
				FieldInfo fieldInfo = fields[i];
				// Any failure while binding one field is swallowed, so that field keeps its
				// previous value and the loop moves on to the next field.
				try
				{
					Delegate dynamicDelegate;
					if (topMethod.IsStatic)
					{
						// A static target can be bound directly to the field's own delegate type,
						// with no generated code.
						dynamicDelegate = Delegate.CreateDelegate(fieldInfo.FieldType, topMethod);
					}
					else
					{
						// For an instance target, the generated method takes the receiver as an
						// extra first parameter. For example, a method with two parameters gives
						// num = 3 and a signature of receiver, p0, p1.
						ParameterInfo[] parameters = topMethod.GetParameters();
						int num = (int)ResourceSetDeploymentOptions.IncreaseReference(parameters) + 1;
						Type[] array = BookmarkSerializerDeploymentOptions.IncreaseReference(num);
						// A value-type receiver is passed by reference so the call acts on the
						// caller's value rather than a copy; any other receiver is typed as
						// object, using the handle from StreamContextDeploymentOptions.
						if (topMethod.DeclaringType.IsValueType)
						{
							array[0] = topMethod.DeclaringType.MakeByRefType();
						}
						else
						{
							array[0] = Type.GetTypeFromHandle(StreamContextDeploymentOptions.IncreaseReference());
						}
						for (int j = 1; j < num; j++)
						{
							array[j] = parameters[j - 1].ParameterType;
						}
						// The dynamic method is owned by the holder type and skips visibility
						// checks, so its body may call non-public targets; its return type matches
						// the target's.
						DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, topMethod.ReturnType, array, typeFromHandle, true);
						ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
						// Pushes every argument in order: the short opcodes cover indexes 0 to 3
						// and Ldarg_S the rest. With num = 7, Ldarg_0 to Ldarg_3 are emitted and
						// then Ldarg_S 4, 5 and 6; the byte cast limits this to indexes below 256.
						iLGenerator.Emit(OpCodes.Ldarg_0);
						if (num > 1)
						{
							iLGenerator.Emit(OpCodes.Ldarg_1);
						}
						if (num > 2)
						{
							iLGenerator.Emit(OpCodes.Ldarg_2);
						}
						if (num > 3)
						{
							iLGenerator.Emit(OpCodes.Ldarg_3);
						}
						if (num > 4)
						{
							for (int k = 4; k < num; k++)
							{
								iLGenerator.Emit(OpCodes.Ldarg_S, (byte)k);
							}
						}
						// The call opcode is chosen from the field's IsFamilyOrAssembly flag, not
						// from the target method: Callvirt gives virtual dispatch on the receiver,
						// while Call invokes exactly the resolved method.
						iLGenerator.Emit(fieldInfo.IsFamilyOrAssembly ? OpCodes.Callvirt : OpCodes.Call, topMethod);
						iLGenerator.Emit(OpCodes.Ret);
						// The delegate type passed here is the holder type itself, whereas the
						// static branch uses the field's type; the holder type therefore has to be
						// a delegate type matching the generated signature for this step to
						// succeed.
						dynamicDelegate = dynamicMethod.CreateDelegate(typeFromHandle);
					}
					fieldInfo.SetValue(null, dynamicDelegate);
				}
				catch (Exception)
				{
				}
			}
		}
	}

	/// <summary>
	/// Binds delegate fields to a constructor given by metadata tokens, so that invoking a field
	/// creates a new instance of the constructor's declaring type.
	/// </summary>
	internal sealed class PluginStreamClientLayout
	{
		private static readonly int reason;

		private static readonly int previousGenerator;

		private static readonly int childAddress;

		private static readonly int container;

		private static readonly int parentFilter;

		private static readonly int outputHandle;

		private static readonly int nameID;

		private static readonly int generator;

		private static readonly int urlCount;

		private static readonly int currentCancel;

		private static readonly int sessionID;

		private static readonly int previousSession;

		private static readonly int messageSet;

		private static readonly int syncObjectLength;

		private static readonly int childVersion;

		private static readonly int containerEnabled;

		private static readonly int containerLength;

		private static readonly int pathCount;

		private static readonly int previousUserData;

		private static readonly int rootPropStore;

		/// <summary>
		/// Module handle used to resolve the tokens passed to IncreaseReference; it is set only
		/// when the static constructor's type check succeeds.
		/// </summary>
		private static readonly ModuleHandle hv;

		static PluginStreamClientLayout()
		{
			if (Type.GetTypeFromHandle(DriveProviderDeploymentOptions.IncreaseReference()) != null)
			{
				hv = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
			}
		}

		/// <summary>
		/// reason is the holder type token, previousGenerator the constructor token, and
		/// childAddress a generic-context type token, with 16777215 meaning none. The resolved
		/// member must be a ConstructorInfo, or the cast through DomainOptionsDeploymentOptions
		/// throws to the caller.
		/// </summary>
		public static void IncreaseReference(int reason, int previousGenerator, int childAddress)
		{
			Type typeFromHandle;
			ConstructorInfo constructor;
			object obj;
			try
			{
				typeFromHandle = Type.GetTypeFromHandle(hv.ResolveTypeHandle(reason));
				if (childAddress == 16777215)
				{
					obj = MethodBase.GetMethodFromHandle(hv.ResolveMethodHandle(previousGenerator));
				}
				else
				{
					obj = MethodBase.GetMethodFromHandle(hv.ResolveMethodHandle(previousGenerator), hv.ResolveTypeHandle(childAddress));
				}
				constructor = DomainOptionsDeploymentOptions.IncreaseReference(obj);
			}
			catch (Exception)
			{
				throw;
			}
			// Only non-public static fields of the holder are filled; a failure on any one of them
			// is ignored by the catch below.
			FieldInfo[] fields = typeFromHandle.GetFields(BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Static);
			for (int i = 0; i < (int)ProcessEventArgsDeploymentOptions.IncreaseReference(fields); i++)
			{
				FieldInfo fieldInfo = fields[i];
				try
				{
					ParameterInfo[] parameters = constructor.GetParameters();
					// The generated signature is exactly the constructor's parameter list with no
					// receiver. For example, a constructor taking an int and a string gives num =
					// 2, loads arguments 0 and 1, and returns the new object.
					int num = (int)ResourceSetDeploymentOptions.IncreaseReference(parameters);
					Type[] array = BookmarkSerializerDeploymentOptions.IncreaseReference(num);
					for (int j = 0; j < num; j++)
					{
						array[j] = parameters[j].ParameterType;
					}
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, constructor.DeclaringType, array, typeFromHandle, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					// A parameterless constructor emits no loads at all, since every load is
					// guarded by the argument count.
					if (num > 0)
					{
						iLGenerator.Emit(OpCodes.Ldarg_0);
					}
					if (num > 1)
					{
						iLGenerator.Emit(OpCodes.Ldarg_1);
					}
					if (num > 2)
					{
						iLGenerator.Emit(OpCodes.Ldarg_2);
					}
					if (num > 3)
					{
						iLGenerator.Emit(OpCodes.Ldarg_3);
					}
					if (num > 4)
					{
						for (int k = 4; k < num; k++)
						{
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)k);
						}
					}
					// Newobj allocates the instance, runs the constructor with the loaded
					// arguments and leaves the new object on the stack for Ret.
					iLGenerator.Emit(OpCodes.Newobj, constructor);
					iLGenerator.Emit(OpCodes.Ret);
					Delegate value = dynamicMethod.CreateDelegate(typeFromHandle);
					fieldInfo.SetValue(null, value);
				}
				catch (Exception)
				{
				}
			}
		}
	}

	/// <summary>
	/// Binds delegate fields to a constructor that runs on an existing value passed by reference,
	/// instead of allocating a new instance.
	/// </summary>
	internal sealed class ToolbarEventArgsClientLayout
	{
		private static readonly int reason;

		private static readonly int previousGenerator;

		private static readonly int childAddress;

		private static readonly int container;

		private static readonly int parentFilter;

		private static readonly int outputHandle;

		private static readonly int nameID;

		private static readonly int generator;

		private static readonly int urlCount;

		private static readonly int currentCancel;

		private static readonly int sessionID;

		private static readonly int previousSession;

		private static readonly int messageSet;

		private static readonly int syncObjectLength;

		private static readonly int childVersion;

		private static readonly int containerEnabled;

		private static readonly int containerLength;

		private static readonly int pathCount;

		private static readonly int previousUserData;

		private static readonly int rootPropStore;

		/// <summary>
		/// Module handle used to resolve the tokens passed to IncreaseReference; it is set only
		/// when the static constructor's type check succeeds.
		/// </summary>
		private static readonly ModuleHandle hw;

		static ToolbarEventArgsClientLayout()
		{
			if (Type.GetTypeFromHandle(DriveProviderDeploymentOptions.IncreaseReference()) != null)
			{
				hw = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
			}
		}

		/// <summary>
		/// Takes the same token arguments as the other binders, with 16777215 in childAddress
		/// meaning no generic context; the member must resolve to a constructor.
		/// </summary>
		public static void IncreaseReference(int reason, int previousGenerator, int childAddress)
		{
			Type typeFromHandle;
			ConstructorInfo constructor;
			object obj;
			try
			{
				typeFromHandle = Type.GetTypeFromHandle(hw.ResolveTypeHandle(reason));
				if (childAddress == 16777215)
				{
					obj = MethodBase.GetMethodFromHandle(hw.ResolveMethodHandle(previousGenerator));
				}
				else
				{
					obj = MethodBase.GetMethodFromHandle(hw.ResolveMethodHandle(previousGenerator), hw.ResolveTypeHandle(childAddress));
				}
				constructor = DomainOptionsDeploymentOptions.IncreaseReference(obj);
			}
			catch (Exception)
			{
				throw;
			}
			FieldInfo[] fields = typeFromHandle.GetFields(BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Static);
			for (int i = 0; i < (int)ProcessEventArgsDeploymentOptions.IncreaseReference(fields); i++)
			{
				FieldInfo fieldInfo = fields[i];
				try
				{
					ParameterInfo[] parameters = constructor.GetParameters();
					// One slot is added for the target passed by reference, so num is at least 1
					// and Ldarg_0 is emitted even for a parameterless constructor.
					int num = (int)ResourceSetDeploymentOptions.IncreaseReference(parameters) + 1;
					Type[] array = BookmarkSerializerDeploymentOptions.IncreaseReference(num);
					// The first parameter is a by-ref to the declaring type, so the constructor
					// initialises the caller's storage in place. For a struct with one int
					// parameter the signature is ref T, int.
					array[0] = constructor.DeclaringType.MakeByRefType();
					for (int j = 1; j < num; j++)
					{
						array[j] = parameters[j - 1].ParameterType;
					}
					// A null return type makes the generated method void, because the constructor
					// is invoked with Call and leaves nothing on the stack.
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, null, array, typeFromHandle, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					if (num > 0)
					{
						iLGenerator.Emit(OpCodes.Ldarg_0);
					}
					if (num > 1)
					{
						iLGenerator.Emit(OpCodes.Ldarg_1);
					}
					if (num > 2)
					{
						iLGenerator.Emit(OpCodes.Ldarg_2);
					}
					if (num > 3)
					{
						iLGenerator.Emit(OpCodes.Ldarg_3);
					}
					if (num > 4)
					{
						for (int k = 4; k < num; k++)
						{
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)k);
						}
					}
					// Call, not Newobj, runs the constructor on the address in argument 0 without
					// allocating anything.
					iLGenerator.Emit(OpCodes.Call, constructor);
					iLGenerator.Emit(OpCodes.Ret);
					Delegate value = dynamicMethod.CreateDelegate(typeFromHandle);
					fieldInfo.SetValue(null, value);
				}
				catch (Exception)
				{
				}
			}
		}
	}

	/// <summary>
	/// Returns the runtime type handle for one fixed type; the other parameterless wrappers in this
	/// file do the same for their own types.
	/// </summary>
	internal sealed class ActivatorCollectionDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalCommandTask).TypeHandle;
		}
	}

	internal sealed class ActivatorEventArgsDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalWindowsServicesConnection).TypeHandle;
		}
	}

	/// <summary>
	/// Returns an array length as nuint; callers cast it back to int, as the binders do with the
	/// field and parameter counts.
	/// </summary>
	internal sealed class ActivityEventArgsDeploymentOptions
	{
		internal static nuint IncreaseReference(Type[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class AddinSerializerDeploymentOptions
	{
		/// <summary>
		/// Allocates an array of the given length, like the other single-int wrappers here; a
		/// negative length throws OverflowException.
		/// </summary>
		internal static byte[] IncreaseReference(int reason)
		{
			return new byte[reason];
		}
	}

	internal sealed class AspectFactoryDeploymentOptions
	{
		internal static nuint IncreaseReference(Process[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class AssistantDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalWindowsProcessesConnection).TypeHandle;
		}
	}

	internal sealed class AssistantDictionaryDeploymentOptions
	{
		/// <summary>
		/// A direct cast, which throws InvalidCastException when the object is of another type.
		/// Wrappers that use as return null instead, and null input passes through both.
		/// </summary>
		internal static DiskDictionaryClientLayout IncreaseReference(object reason)
		{
			return (DiskDictionaryClientLayout)reason;
		}
	}

	internal sealed class AssistantFactoryDeploymentOptions
	{
		internal static OptionsFactoryClientLayout IncreaseReference(object reason)
		{
			return (OptionsFactoryClientLayout)reason;
		}
	}

	internal sealed class AssistantServiceDeploymentOptions
	{
		internal static object[] IncreaseReference(int reason)
		{
			return new object[reason];
		}
	}

	internal sealed class BitmapTokenDeploymentOptions
	{
		internal static string IncreaseReference(string reason, string previousGenerator)
		{
			// C# concatenation treats a null operand as an empty string, so this never returns
			// null.
			return reason + previousGenerator;
		}
	}

	internal sealed class BookmarkAttributeDeploymentOptions
	{
		/// <summary>
		/// Compares two native-sized integers by value.
		/// </summary>
		internal static bool IncreaseReference(IntPtr reason, nint previousGenerator)
		{
			return reason == previousGenerator;
		}
	}

	internal sealed class BookmarkHelperDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalWindowsEventsConnection).TypeHandle;
		}
	}

	/// <summary>
	/// Supplies the empty parameter-type arrays that the three binders fill.
	/// </summary>
	internal sealed class BookmarkSerializerDeploymentOptions
	{
		internal static Type[] IncreaseReference(int reason)
		{
			return new Type[reason];
		}
	}

	internal sealed class BuilderContextDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalKeySequenceTask).TypeHandle;
		}
	}

	internal sealed class BuilderSetDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalWebConnection).TypeHandle;
		}
	}

	internal sealed class ClientSetDeploymentOptions
	{
		/// <summary>
		/// Used by VectorLayoutClientLayout to require that a resolved member is a method.
		/// </summary>
		internal static MethodInfo IncreaseReference(object reason)
		{
			return (MethodInfo)reason;
		}
	}

	internal sealed class ClientStackDeploymentOptions
	{
		internal static IList IncreaseReference(object reason)
		{
			return reason as IList;
		}
	}

	internal sealed class ComponentSiteDeploymentOptions
	{
		internal static RoyalDocumentLibrary.RoyalDocument IncreaseReference(object reason)
		{
			return reason as RoyalDocumentLibrary.RoyalDocument;
		}
	}

	internal sealed class ConditionDictionaryDeploymentOptions
	{
		/// <summary>
		/// The string operator compares contents, not references, so two equal strings built
		/// separately count as equal.
		/// </summary>
		internal static bool IncreaseReference(string reason, string previousGenerator)
		{
			return reason != previousGenerator;
		}
	}

	internal sealed class ConfigStackDeploymentOptions
	{
		internal static nuint IncreaseReference(Assembly[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class ConnectionAttributeDeploymentOptions
	{
		internal static RoyalWebConnection IncreaseReference(object reason)
		{
			return reason as RoyalWebConnection;
		}
	}

	internal sealed class ControlInfoDeploymentOptions
	{
		internal static nuint IncreaseReference(string[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class ControlSiteDeploymentOptions
	{
		internal static char[] IncreaseReference(int reason)
		{
			return new char[reason];
		}
	}

	internal sealed class DatabaseContextDeploymentOptions
	{
		internal static PcitureConverterClientLayout IncreaseReference(object reason)
		{
			return (PcitureConverterClientLayout)reason;
		}
	}

	internal sealed class DatabaseConverterDeploymentOptions
	{
		internal static List<StackFrame> IncreaseReference(object reason)
		{
			return reason as List<StackFrame>;
		}
	}

	internal sealed class DatabaseDictionaryDeploymentOptions
	{
		internal static DriveCollectionClientLayout IncreaseReference(object reason)
		{
			return (DriveCollectionClientLayout)reason;
		}
	}

	internal sealed class DeviceTableDeploymentOptions
	{
		internal static RoyalSSHConnection IncreaseReference(object reason)
		{
			return reason as RoyalSSHConnection;
		}
	}

	internal sealed class DirectorySiteDeploymentOptions
	{
		internal static bool IncreaseReference(IntPtr reason, nint previousGenerator)
		{
			return reason != previousGenerator;
		}
	}

	internal sealed class DiskLoaderDeploymentOptions
	{
		internal static Dictionary<StackFrame, object[]> IncreaseReference(object reason)
		{
			return reason as Dictionary<StackFrame, object[]>;
		}
	}

	internal sealed class DiskQueueDeploymentOptions
	{
		internal static Dictionary<string, ImageHelperClientLayout> IncreaseReference(object reason)
		{
			return reason as Dictionary<string, ImageHelperClientLayout>;
		}
	}

	internal sealed class DiskTokenDeploymentOptions
	{
		internal static RoyalRDSConnection IncreaseReference(object reason)
		{
			return reason as RoyalRDSConnection;
		}
	}

	/// <summary>
	/// Used by PluginStreamClientLayout and ToolbarEventArgsClientLayout to require that a resolved
	/// member is a constructor.
	/// </summary>
	internal sealed class DomainOptionsDeploymentOptions
	{
		internal static ConstructorInfo IncreaseReference(object reason)
		{
			return (ConstructorInfo)reason;
		}
	}

	internal sealed class DomainTreeDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalPerformanceConnection).TypeHandle;
		}
	}

	internal sealed class DriveInvokerDeploymentOptions
	{
		internal static RoyalBase[] IncreaseReference(int reason)
		{
			return new RoyalBase[reason];
		}
	}

	internal sealed class DriveProviderDeploymentOptions
	{
		/// <summary>
		/// Supplies the MulticastDelegate handle checked in each binder's static constructor.
		/// </summary>
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(MulticastDelegate).TypeHandle;
		}
	}

	internal sealed class EmulatorScopeDeploymentOptions
	{
		internal static nuint IncreaseReference(char[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class FormSiteDeploymentOptions
	{
		internal static string[] IncreaseReference(int reason)
		{
			return new string[reason];
		}
	}

	internal sealed class FunctionResolverDeploymentOptions
	{
		internal static Exception IncreaseReference(object reason)
		{
			return (Exception)reason;
		}
	}

	internal sealed class FunctionServiceDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalVNCConnection).TypeHandle;
		}
	}

	internal sealed class IconLayoutDeploymentOptions
	{
		internal static RoyalFolder IncreaseReference(object reason)
		{
			return reason as RoyalFolder;
		}
	}

	internal sealed class ImageDictionaryDeploymentOptions
	{
		internal static HttpWebRequest IncreaseReference(object reason)
		{
			return (HttpWebRequest)reason;
		}
	}

	internal sealed class LineAttributeDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(ComponentTypeClientLayout).TypeHandle;
		}
	}

	internal sealed class MemoryEventArgsDeploymentOptions
	{
		internal static Exception IncreaseReference(object reason)
		{
			return reason as Exception;
		}
	}

	internal sealed class MemoryTokenDeploymentOptions
	{
		internal static RoyalCredential IncreaseReference(object reason)
		{
			return reason as RoyalCredential;
		}
	}

	internal sealed class MenuItemHelperDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalRDSConnection).TypeHandle;
		}
	}

	internal sealed class MethodDeploymentOptions
	{
		internal static IDisposable IncreaseReference(object reason)
		{
			return reason as IDisposable;
		}
	}

	internal sealed class MethodManagerDeploymentOptions
	{
		internal static EventHandler<RoyalEventArgs> IncreaseReference(object reason)
		{
			return (EventHandler<RoyalEventArgs>)reason;
		}
	}

	internal sealed class PackageFactoryDeploymentOptions
	{
		internal static bool IncreaseReference(string reason, string previousGenerator)
		{
			return reason == previousGenerator;
		}
	}

	internal sealed class PackageSerializerDeploymentOptions
	{
		internal static ThreadAbortException IncreaseReference(object reason)
		{
			return reason as ThreadAbortException;
		}
	}

	internal sealed class PageAttributeDeploymentOptions
	{
		internal static MethodInfo IncreaseReference(object reason)
		{
			return reason as MethodInfo;
		}
	}

	internal sealed class PaneOptionsDeploymentOptions
	{
		internal static Assembly[] IncreaseReference(int reason)
		{
			return new Assembly[reason];
		}
	}

	internal sealed class PcitureCollectionDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalFileTransferConnection).TypeHandle;
		}
	}

	internal sealed class ProcessEventArgsDeploymentOptions
	{
		/// <summary>
		/// Supplies the field count that bounds each binder's field loop.
		/// </summary>
		internal static nuint IncreaseReference(FieldInfo[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class QueueHelperDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalCredential).TypeHandle;
		}
	}

	internal sealed class ReferenceQueueDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalVMwareConnection).TypeHandle;
		}
	}

	internal sealed class RegistryFactoryDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalHyperVConnection).TypeHandle;
		}
	}

	internal sealed class RegistryServiceDeploymentOptions
	{
		internal static nuint IncreaseReference(object[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class RegistryTreeDeploymentOptions
	{
		internal static SecurityException IncreaseReference(object reason)
		{
			return reason as SecurityException;
		}
	}

	internal sealed class ResourceResolverDeploymentOptions
	{
		internal static RoyalVNCConnection IncreaseReference(object reason)
		{
			return reason as RoyalVNCConnection;
		}
	}

	internal sealed class ResourceSetDeploymentOptions
	{
		/// <summary>
		/// Supplies the parameter count from which each binder sizes its generated signature.
		/// </summary>
		internal static nuint IncreaseReference(ParameterInfo[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class SelectionEditorDeploymentOptions
	{
		internal static string IncreaseReference(object reason)
		{
			return reason as string;
		}
	}

	internal sealed class ServerTokenDeploymentOptions
	{
		internal static Dictionary<string, string> IncreaseReference(object reason)
		{
			return reason as Dictionary<string, string>;
		}
	}

	internal sealed class SolutionInfoDeploymentOptions
	{
		internal static XmlNode IncreaseReference(object reason)
		{
			return (XmlNode)reason;
		}
	}

	internal sealed class StreamContextDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			// Supplies the object handle used as the receiver type for instance targets on
			// reference types.
			return typeof(object).TypeHandle;
		}
	}

	internal sealed class StubProviderDeploymentOptions
	{
		internal static RoyalObject IncreaseReference(object reason)
		{
			return reason as RoyalObject;
		}
	}

	internal sealed class SymbolListDeploymentOptions
	{
		internal static RoyalConnection IncreaseReference(object reason)
		{
			return reason as RoyalConnection;
		}
	}

	internal sealed class TextFileStreamDeploymentOptions
	{
		internal static nuint IncreaseReference(byte[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class ToolbarListDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalAppConnection).TypeHandle;
		}
	}

	internal sealed class ToolbarQueueDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalTerminalServicesConnection).TypeHandle;
		}
	}

	internal sealed class ToolbarTreeDeploymentOptions
	{
		internal static string IncreaseReference(string reason, string previousGenerator, string childAddress)
		{
			return reason + previousGenerator + childAddress;
		}
	}

	internal sealed class VectorSetDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalTeamViewerConnection).TypeHandle;
		}
	}

	internal sealed class ViewLayoutDeploymentOptions
	{
		internal static RuntimeTypeHandle IncreaseReference()
		{
			return typeof(RoyalSSHConnection).TypeHandle;
		}
	}

	internal sealed class ViewLoaderDeploymentOptions
	{
		internal static FileSerializerClientLayout IncreaseReference(object reason)
		{
			return (FileSerializerClientLayout)reason;
		}
	}

	internal sealed class WindowContextDeploymentOptions
	{
		internal static nuint IncreaseReference(PropertyInfo[] reason)
		{
			return (nuint)reason.Length;
		}
	}

	internal sealed class ActionAttributeClientLayout
	{
		internal static readonly ActionAttributeClientLayout reason;
		/// <summary>
		/// Wraps any object in a new RoyalEventArgs through its single-argument constructor.
		/// </summary>
		internal static RoyalEventArgs IncreaseReference(object reason) { return new RoyalEventArgs(reason); }
	}

	internal sealed class ActionCollectionClientLayout
	{
		internal static readonly ActionCollectionClientLayout reason;
	}

	internal sealed class ActionContextClientLayout
	{
		internal static readonly ActionContextClientLayout reason;
		internal static List<string> IncreaseReference() { return new List<string>(); }
	}

	internal sealed class ActionDesignerClientLayout
	{
		protected internal static readonly ActionDesignerClientLayout reason;
	}

	internal sealed class ActionDictionaryDeploymentOptions
	{
		protected internal static readonly ActionDictionaryDeploymentOptions reason;
		/// <summary>
		/// Writes container bytes from previousGenerator, starting at offset childAddress, to the
		/// stream; an offset and count outside the array throw.
		/// </summary>
		internal static void IncreaseReference(System.IO.Stream reason, byte[] previousGenerator, int childAddress, int container) { reason.Write(previousGenerator, childAddress, container); }
	}

	internal sealed class ActionInfoDeploymentOptions
	{
		internal static readonly ActionInfoDeploymentOptions reason;
		/// <summary>
		/// Wraps the stream for deflate compression or decompression, according to the mode.
		/// </summary>
		internal static System.IO.Compression.DeflateStream IncreaseReference(System.IO.Stream reason, System.IO.Compression.CompressionMode previousGenerator) { return new System.IO.Compression.DeflateStream(reason, previousGenerator); }
	}

	internal sealed class ActionInvokerClientLayout
	{
		protected internal static readonly ActionInvokerClientLayout reason;
		/// <summary>
		/// Looks up a public property by name; it returns null when none matches and throws
		/// AmbiguousMatchException when several do.
		/// </summary>
		internal static PropertyInfo IncreaseReference(Type reason, string previousGenerator) { return reason.GetProperty(previousGenerator); }
	}

	internal sealed class ActionOptionsClientLayout
	{
		protected internal static readonly ActionOptionsClientLayout reason;
	}

	internal sealed class ActionProviderDeploymentOptions
	{
		internal static readonly ActionProviderDeploymentOptions reason;
		/// <summary>
		/// Creates an expandable memory stream with the given initial capacity; a negative capacity
		/// throws.
		/// </summary>
		internal static System.IO.MemoryStream IncreaseReference(int reason) { return new System.IO.MemoryStream(reason); }
	}

	internal sealed class ActionQueueClientLayout
	{
		protected internal static readonly ActionQueueClientLayout reason;
		/// <summary>
		/// Reads the redirectdrives value of an RDP connection record.
		/// </summary>
		internal static int IncreaseReference(DradaVik.Importers.RDP.RDPConnectionInfoType reason) { return reason.redirectdrives; }
	}

	internal sealed class ActionSiteClientLayout
	{
		protected internal static readonly ActionSiteClientLayout reason;
	}

	internal sealed class ActionTreeClientLayout
	{
		protected internal static readonly ActionTreeClientLayout reason;
	}

	internal sealed class ActivatorDictionaryClientLayout
	{
		protected internal static readonly ActivatorDictionaryClientLayout reason;
	}

	internal sealed class ActivatorEditorClientLayout
	{
		protected internal static readonly ActivatorEditorClientLayout reason;
	}

	internal sealed class ActivatorHelperClientLayout
	{
		protected internal static readonly ActivatorHelperClientLayout reason;
	}

	internal sealed class ActivatorInfoClientLayout
	{
		protected internal static readonly ActivatorInfoClientLayout reason;
	}

	internal sealed class ActivatorInvokerClientLayout
	{
		protected internal static readonly ActivatorInvokerClientLayout reason;
	}

	internal sealed class ActivatorLayoutClientLayout
	{
		protected internal static readonly ActivatorLayoutClientLayout reason;
		/// <summary>
		/// Forwards all arguments unchanged to AddEntry on the given log store.
		/// </summary>
		internal static void IncreaseReference(RoyalLogStoreBase reason, string previousGenerator, RoyalLogEntry.Severities childAddress, string container, string parentFilter, Exception outputHandle) { reason.AddEntry(previousGenerator, childAddress, container, parentFilter, outputHandle); }
	}

	internal sealed class ActivatorListClientLayout
	{
		protected internal static readonly ActivatorListClientLayout reason;
	}

	internal sealed class ActivatorServiceDeploymentOptions
	{
		protected internal static readonly ActivatorServiceDeploymentOptions reason;
	}

	internal sealed class ActivatorSettingsClientLayout
	{
		protected internal static readonly ActivatorSettingsClientLayout reason;
	}

	internal sealed class ActivatorSiteClientLayout
	{
		protected internal static readonly ActivatorSiteClientLayout reason;
	}

	internal sealed class ActivatorStackClientLayout
	{
		protected internal static readonly ActivatorStackClientLayout reason;
		/// <summary>
		/// Assigns the integer to GatewayUsageMethod on the given connection.
		/// </summary>
		internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator) { reason.GatewayUsageMethod = previousGenerator; }
	}
