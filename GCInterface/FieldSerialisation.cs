/*
 * Converts settings objects derived from CompositeField to indented XML and back with
 * DataContractSerializer. Writing needs no registration. Reading looks up the root element's local
 * name in the table that Register fills, so a class must be registered before its XML can be read.
 * Both directions report failure by logging the exception and returning false rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// Turns a CompositeField into XML and back with the DataContractSerializer. The root element
    /// is named after the class, which must have been registered to be read back.
    /// </summary>
    public static class FieldSerialisation
    {
        /// <summary>
        /// Keyed by the short class name, so a later registration with the same name replaces the
        /// earlier one. Guarded by locking on the dictionary itself.
        /// </summary>
        static readonly Dictionary<string, Type> mRegistered = new Dictionary<string, Type>();

        public static void Register(Type aType)
        {
            lock (mRegistered)
            {
                mRegistered[aType.Name] = aType;
            }
        }

        public static bool XmlSerialize(CompositeField aField, out string aXml)
        {
            aXml = null;
            try
            {
                StringBuilder xml = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                {
                    // The serializer is built for the runtime type rather than CompositeField, so
                    // the subclass's properties are written and the root element is named after
                    // it.
                    new DataContractSerializer(aField.GetType()).WriteObject(writer, aField);
                }
                // Read only after the using block has disposed the writer, which flushes whatever
                // it buffered into the builder.
                aXml = xml.ToString();
                return true;
            }
            catch (Exception error)
            {
                Logger.InstanceData().LogException(error);
                return false;
            }
        }

        public static bool XmlDeSerialize(string aXml, out CompositeField aField)
        {
            aField = null;
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(aXml)))
                {
                    // Skips any declaration and whitespace so that LocalName is the root
                    // element's; the namespace plays no part in the lookup.
                    reader.MoveToContent();
                    Type type;
                    lock (mRegistered)
                    {
                        if (!mRegistered.TryGetValue(reader.LocalName, out type))
                        {
                            Logger.InstanceData().Log("No registered class is named " + reader.LocalName);
                            return false;
                        }
                    }
                    aField = (CompositeField)new DataContractSerializer(type).ReadObject(reader);
                    return true;
                }
            }
            catch (Exception error)
            {
                Logger.InstanceData().LogException(error);
                return false;
            }
        }
    }
}
