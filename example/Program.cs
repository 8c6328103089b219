namespace ROPLib.Example {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using XTreeInterfaces;
    
    /// <summary>
    /// Plays the part of the tree editor that hosts the model: loads a schema file, prints its
    /// tree with what a property grid shows for each node, and saves it back when asked.
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            if (args.Length < 1) {
                Console.Error.WriteLine("usage: dotnet run --project example -- <schema.xml> [output.xml]");
                return 1;
            }
            var serializer = new XmlSerializer(typeof(Schema));
            Schema schema;
            using (var input = File.OpenRead(args[0])) {
                schema = (Schema)serializer.Deserialize(input);
            }
            PrintNode(schema, 0);
            if (args.Length > 1) {
                using (var output = File.Create(args[1])) {
                    serializer.Serialize(output, schema);
                }
                Console.WriteLine("Saved to " + args[1]);
            }
            return 0;
        }
        
        /// <summary>
        /// Prints the node, its grid properties and drop-downs, then each child group and its
        /// nodes one level deeper.
        /// </summary>
        private static void PrintNode(IHasCollection node, int depth) {
            var indent = new string(' ', depth * 4);
            var properties = TypeDescriptor.GetProperties(node);
            Console.WriteLine(indent + node.GetType().Name + " " + properties["Name"].GetValue(node));
            foreach (PropertyDescriptor property in properties) {
                if (!property.IsBrowsable) {
                    continue;
                }
                Console.WriteLine(indent + "  [" + property.Category + "] " + property.Name + " = " + property.GetValue(node));
                if (property.Converter.GetStandardValuesSupported()) {
                    Console.WriteLine(indent + "    drop-down: " + string.Join(", ", property.Converter.GetStandardValues().Cast<object>()));
                }
            }
            if (node is Relationship relationship) {
                Console.WriteLine(indent + "  Label = " + relationship.Label);
                Console.WriteLine(indent + "  Cardinality = " + relationship.CardinalityALabel + " : " + relationship.CardinalityBLabel);
            }
            if (node.Collection == null) {
                return;
            }
            foreach (var group in node.Collection) {
                Console.WriteLine(indent + "  " + group.Key);
                foreach (IHasCollection child in (IEnumerable)group.Value) {
                    PrintNode(child, depth + 1);
                }
            }
        }
    }
}
