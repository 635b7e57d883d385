using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace pellania
{
    /// <summary>
    /// Binder for reading a project file: the file may come from elsewhere, so only this program's own
    /// types and the framework types that a saved project holds may be created; any other type stops
    /// the load with a SerializationException.
    /// </summary>
    public class ProjectFileBinder : SerializationBinder
    {
        static readonly string[] OwnAssemblies = { "pellania", "LEDCommon", "LEDCommunication", "LEDTypes", "LEDUpdate", "LEDCardFunctions", "LEDWifi", "LEDTools", "LEDPreview", "LEDEffect", "LEDEntity", "LEDLib", "LEDPlayData" };

        static readonly Type[] FrameworkTypes =
        {
            typeof(object), typeof(string), typeof(DateTime),
            typeof(List<>), typeof(KeyValuePair<,>), typeof(EventHandler<>),
            typeof(TreeNode), typeof(OwnerDrawPropertyBag),
            typeof(Bitmap), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Color), typeof(Point), typeof(Rectangle), typeof(Size),
        };

        // How the formatter writes a delegate (an event with its handlers) and the method it calls.
        static readonly string[] FrameworkTypeNames = { "System.DelegateSerializationHolder", "System.DelegateSerializationHolder+DelegateEntry", "System.Reflection.MemberInfoSerializationHolder" };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in a project file: " + typeName);
            }
            return type;
        }

        static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
            }
            return type.IsPrimitive || OwnAssemblies.Contains(type.Assembly.GetName().Name)
                || FrameworkTypes.Contains(type) || FrameworkTypeNames.Contains(type.FullName);
        }
    }
}
