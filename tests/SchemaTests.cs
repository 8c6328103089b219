// Schema.Instance is static and every constructed Schema replaces it, so no test runs beside another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ROPLib.Tests {
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Xunit;
    using XTreeInterfaces;
    
    /// <summary>
    /// Each test builds or loads a Schema, and that Schema becomes Schema.Instance, which the
    /// drop-down converters read; tests therefore assume the last schema built is the current one.
    /// </summary>
    public class SchemaTests {
        /// <summary>
        /// Built once for the Schema type and shared by Save and Load, so both sides use the same
        /// XML mapping.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Schema));
        
        /// <summary>
        /// A model with every node kind the tree shows; it becomes Schema.Instance.
        /// </summary>
        private static Schema BuildModel() {
            // Nodes refer to each other by name: the EntityAttribute and the Attribute are both
            // "Title", PickList "Genres" names the ListOfItems, and RelationshipType "LendBorrow"
            // names the ListOfPairs.
            var schema = new Schema { Name = "Library" };
            schema.EntitiesContainer.Add(new EntitiesContainer { Name = "Entities", Entities = {
                    new Entity { Name = "Book", EntityAttributes = { new EntityAttribute { Name = "Title" } } } } });
            schema.AttributesContainer.Add(new AttributesContainer { Name = "Attributes", Attributes = {
                    new Attribute { Name = "Title", PickList = "Genres" } } });
            schema.RelationshipsContainer.Add(new RelationshipsContainer { Name = "Relationships", Relationships = {
                    new Relationship { Name = "Borrows", EntityA = "Member", EntityB = "Book",
                            AtoBCardinality = CardinalityEnum.OneToMany, AtoBRelationship = "borrows", BtoARelationship = "is borrowed by",
                            DescribedWith = { new Entity { Name = "Loan" } },
                            RelationshipTypes = { new RelationshipTypes { Name = "Lending", RelationshipType = "LendBorrow" } } } } });
            schema.ListsContainer.Add(new ListsContainer { Name = "Lists", ListOfItems = {
                    new ListOfItems { Name = "Genres", Items = { new ListItem { Name = "Fiction" } } } } });
            schema.PairsContainer.Add(new PairsContainer { Name = "Pairs", ListOfPairs = {
                    new ListOfPairs { Name = "LendBorrow", Pairs = { new PairItem { Name = "Loan", A_Is = "lender", B_Is = "borrower" } } } } });
            return schema;
        }
        
        /// <summary>
        /// Serializes into an in-memory string, so tests can inspect the XML text and compare it
        /// with a second save.
        /// </summary>
        private static string Save(Schema schema) {
            var writer = new StringWriter();
            Serializer.Serialize(writer, schema);
            return writer.ToString();
        }
        
        private static Schema Load(string xml) {
            return (Schema)Serializer.Deserialize(new StringReader(xml));
        }
        
        /// <summary>
        /// The tree as the editor shows it: each node's type and Name, each group key, by depth.
        /// </summary>
        private static List<string> Tree(IHasCollection node, string indent = "") {
            // Name is read through TypeDescriptor, so any node with a Name property works without
            // a shared base; a node lacking one makes the indexer yield null and this line throw.
            var lines = new List<string> { indent + node.GetType().Name + " " + TypeDescriptor.GetProperties(node)["Name"].GetValue(node) };
            // Leaf nodes report a null Collection and contribute only their own line.
            if (node.Collection != null) {
                foreach (var group in node.Collection) {
                    // A group key sits one space deeper than its owner and its children two spaces
                    // deeper, so depth shows in the strings compared.
                    lines.Add(indent + " " + group.Key);
                    // Each group value must be enumerable and every element an IHasCollection, or
                    // the cast throws InvalidCastException.
                    foreach (IHasCollection child in (IEnumerable)group.Value) {
                        lines.AddRange(Tree(child, indent + "  "));
                    }
                }
            }
            return lines;
        }
        
        private static string[] DropDown(object node, string property) {
            // The list comes from the property's TypeConverter, as a property grid would fetch it,
            // and the assert fails the test if the converter offers no fixed values.
            var converter = TypeDescriptor.GetProperties(node)[property].Converter;
            Assert.True(converter.GetStandardValuesSupported());
            return converter.GetStandardValues().Cast<string>().ToArray();
        }
        
        [Fact]
        public void SaveAndLoadRoundTripsEveryNodeKindIntoTheTree() {
            var model = BuildModel();
            var xml = Save(model);
            var document = XDocument.Parse(xml);
            // Name, A_Is and B_Is must be written as XML attributes, never as child elements.
            Assert.DoesNotContain(document.Descendants(), e => e.Name.LocalName is "Name" or "A_Is" or "B_Is");
            var pair = document.Descendants("PairItem").Single();
            Assert.Equal(("Loan", "lender", "borrower"), ((string)pair.Attribute("Name"), (string)pair.Attribute("A_Is"), (string)pair.Attribute("B_Is")));
            
            var loaded = Load(xml);
            
            // Deserializing constructs a new Schema, which replaces the static instance.
            Assert.Same(loaded, Schema.Instance);
            // 16 nodes, one of each kind at least, and 16 group keys.
            Assert.Equal(32, Tree(model).Count);
            Assert.Equal(Tree(model), Tree(loaded));
            // Saving the loaded copy must give the exact same text, so serialization is stable
            // across a round trip.
            Assert.Equal(xml, Save(loaded));
        }
        
        [Fact]
        public void TreeShowsGroupsAndLiveListsAndLeavesHaveNone() {
            var schema = BuildModel();
            var relationship = schema.RelationshipsContainer[0].Relationships[0];
            
            // Group keys appear in this fixed order, and the tree test depends on that order.
            Assert.Equal(new[] { "EntitiesContainer", "AttributesContainer", "RelationshipsContainer", "ListsContainer", "PairsContainer" }, schema.Collection.Keys);
            Assert.Equal(new[] { "Entity", "RelationshipTypes" }, relationship.Collection.Keys);
            var added = new Entity { Name = "Fine" };
            relationship.DescribedWith.Add(added);
            // The group value is the DescribedWith list itself, so items added after Collection
            // was first read still show up.
            Assert.Contains(added, (List<Entity>)relationship.Collection["Entity"]);
            Assert.All(new IHasCollection[] { new EntityAttribute(), new Attribute(), new RelationshipAttribute(), new ListItem(), new PairItem(), new RelationshipTypes() },
                    leaf => Assert.Null(leaf.Collection));
        }
        
        [Fact]
        public void DropDownsListSortedNamesFromEveryContainerOfTheCurrentSchema() {
            var schema = BuildModel();
            // These extra containers have no Name, so names are gathered from every container, not
            // just the first.
            schema.EntitiesContainer.Add(new EntitiesContainer { Entities = { new Entity { Name = "Author" } } });
            schema.AttributesContainer.Add(new AttributesContainer { Attributes = { new Attribute { Name = "ISBN" } } });
            schema.ListsContainer.Add(new ListsContainer { ListOfItems = { new ListOfItems { Name = "Formats" } } });
            schema.PairsContainer.Add(new PairsContainer { ListOfPairs = { new ListOfPairs { Name = "HoldRelease" } } });
            
            // "Loan" sits only in a relationship's DescribedWith list, and it is absent here, so
            // only entities held in EntitiesContainer are offered; "Author" sorts before "Book"
            // even though it was added later.
            Assert.Equal(new[] { "Author", "Book" }, DropDown(new Relationship(), "EntityA"));
            Assert.Equal(new[] { "ISBN", "Title" }, DropDown(new EntityAttribute(), "Name"));
            Assert.Equal(new[] { "Formats", "Genres" }, DropDown(new Attribute(), "PickList"));
            Assert.Equal(new[] { "HoldRelease", "LendBorrow" }, DropDown(new RelationshipTypes(), "RelationshipType"));
        }
        
        [Fact]
        public void RelationshipLabelsFollowItsTextsAndCardinality() {
            var relationship = new Relationship { AtoBRelationship = "borrows", BtoARelationship = "is borrowed by" };
            // Label joins the two texts with " /<br> ".
            Assert.Equal("borrows /<br> is borrowed by", relationship.Label);
            // The enum values are taken in declared order; for example, OneToMany gives "1" and
            // "n".
            Assert.Equal(new[] { "1 0,1", "1 1", "1 n", "m n" }, System.Enum.GetValues<CardinalityEnum>().Select(cardinality => {
                relationship.AtoBCardinality = cardinality;
                return relationship.CardinalityALabel + " " + relationship.CardinalityBLabel;
            }));
            
            // No AtoBCardinality attribute is present, so the loaded relationship keeps the
            // default value checked below.
            var omitted = Load("<Schema><RelationshipsContainer><RelationshipsContainer><Relationships><Relationship Name=\"R\" />"
                    + "</Relationships></RelationshipsContainer></RelationshipsContainer></Schema>").RelationshipsContainer[0].Relationships[0];
            
            Assert.Equal(CardinalityEnum.OneToZeroOrOne, omitted.AtoBCardinality);
            Assert.Equal(("1", "0,1"), (omitted.CardinalityALabel, omitted.CardinalityBLabel));
        }
    }
}
