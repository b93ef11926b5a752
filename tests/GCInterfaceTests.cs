/*
 * Checks argument lookup, and that reading XML back fails without throwing.
 */
using RockPaperScissors.GCInterface;
using Xunit;

namespace Tests
{
    public class GCInterfaceTests
    {
        [Fact]
        public void ArgsHelperGivesTheNamedValueOrNull()
        {
            ArgsHelper args = new ArgsHelper(new[] { "port=1", "config=other.xml", "config=last.xml" });
            // The first of two config arguments wins; an argument with no equals sign has no name.
            Assert.Equal("other.xml", args.GetValue("config"));
            Assert.Null(new ArgsHelper(new[] { "other.xml" }).GetValue("config"));
        }

        [Fact]
        public void XmlDeSerializeRefusesAnUnregisteredClassAndText()
        {
            CompositeField field;
            Assert.False(FieldSerialisation.XmlDeSerialize("<NotRegistered xmlns=\"http://schemas.datacontract.org/2004/07/X\"/>", out field));
            // Text that is not XML makes the reader throw, which XmlDeSerialize catches and turns
            // into false.
            Assert.False(FieldSerialisation.XmlDeSerialize("not xml", out field));
        }
    }
}
