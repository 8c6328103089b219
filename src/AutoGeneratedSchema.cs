/*
 * Holds an editable schema model of entities, attributes, relationships, item lists and pair
 * lists. The model is saved and loaded as XML through the System.Xml.Serialization attributes and
 * edited in a property grid through the System.ComponentModel attributes. Every class implements
 * IHasCollection: Collection maps a child key to the list holding those children, or is null for
 * leaf classes, so generic tree code can walk the model. Constructing a Schema stores it in the
 * static Schema.Instance. The four name converters read that instance to offer dropdowns of
 * existing names, so a Schema must be constructed before any converter is asked for values.
 * Cross-references between elements are plain name strings, and nothing here checks that they
 * resolve.
 */
namespace ROPLib {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    /// <summary>
    /// Root node. It owns one list of containers per kind of element and, once constructed, becomes
    /// the Instance that every name converter reads from.
    /// </summary>
    public class Schema : XTreeInterfaces.IHasCollection {
        private string name;
        /// <summary>
        /// Filled once by the constructor, so it keeps referring to the list objects that existed
        /// at that moment.
        /// </summary>
        private Dictionary<string, object> collection;
        private List<RelationshipsContainer> relationshipsContainer;
        private List<AttributesContainer> attributesContainer;
        private List<EntitiesContainer> entitiesContainer;
        private List<ListsContainer> listsContainer;
        private List<PairsContainer> pairsContainer;
        /// <summary>
        /// Static, so one value is shared by all Schema objects; each constructor call overwrites
        /// it, and the most recently built Schema is the one the converters see.
        /// </summary>
        private static Schema instance;
        
        /// <summary>
        /// Written as an XML attribute of the schema element rather than as a child element.
        /// </summary>
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Excluded from XML output; it only exposes the child lists by key. The protected setter
        /// lets outside code change the dictionary's contents but not replace the dictionary.
        /// </summary>
        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        /// <summary>
        /// With no XML attribute given, the serializer writes this list as nested elements, while
        /// Browsable(false) hides it from the property grid; the other four lists follow the same
        /// pattern.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<RelationshipsContainer> RelationshipsContainer {
            get {
                return this.relationshipsContainer;
            }
            // Assigning a new list here does not update Collection, which still holds the list
            // built in the constructor; the same is true of every list setter in this document
            // that feeds a Collection entry.
            set {
                this.relationshipsContainer = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<AttributesContainer> AttributesContainer {
            get {
                return this.attributesContainer;
            }
            set {
                this.attributesContainer = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<EntitiesContainer> EntitiesContainer {
            get {
                return this.entitiesContainer;
            }
            set {
                this.entitiesContainer = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<ListsContainer> ListsContainer {
            get {
                return this.listsContainer;
            }
            set {
                this.listsContainer = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<PairsContainer> PairsContainer {
            get {
                return this.pairsContainer;
            }
            set {
                this.pairsContainer = value;
            }
        }
        
        /// <summary>
        /// Kept out of XML so the serializer neither writes nor expects it.
        /// </summary>
        [XmlIgnoreAttribute()]
        public static Schema Instance {
            get {
                return instance;
            }
            // Only Schema or a subclass can assign it; the constructor is the only shown caller.
            protected set {
                instance = value;
            }
        }
        
        /// <summary>
        /// The lists are created before Instance and Collection are set, so any code that reads
        /// either one afterwards finds every list non-null. XmlSerializer also runs this
        /// parameterless constructor, so loading a schema from XML, or building a second Schema for
        /// any reason, redirects all name converters to the new object, even while its lists are
        /// still empty.
        /// </summary>
        public Schema() {
            this.RelationshipsContainer = new List<RelationshipsContainer>();
            this.AttributesContainer = new List<AttributesContainer>();
            this.EntitiesContainer = new List<EntitiesContainer>();
            this.ListsContainer = new List<ListsContainer>();
            this.PairsContainer = new List<PairsContainer>();
            Instance = this;
            // Each value is the same list object as the matching property, so code that casts
            // Collection["EntitiesContainer"] to List<EntitiesContainer> and adds to it changes
            // EntitiesContainer as well.
            Collection = new Dictionary<string, object>{
                    {
                            "EntitiesContainer",
                            this.EntitiesContainer},
                    {
                            "AttributesContainer",
                            this.AttributesContainer},
                    {
                            "RelationshipsContainer",
                            this.RelationshipsContainer},
                    {
                            "ListsContainer",
                            this.ListsContainer},
                    {
                            "PairsContainer",
                            this.PairsContainer}};
        }
    }
    
    /// <summary>
    /// A named group of Relationship objects. Its single Collection key, "Relationship", points at
    /// the Relationships list; the other container classes below follow the same shape with their
    /// own child type and key.
    /// </summary>
    public class RelationshipsContainer : XTreeInterfaces.IHasCollection {
        private string name;
        private Dictionary<string, object> collection;
        private List<Relationship> relationships;
        
        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<Relationship> Relationships {
            get {
                return this.relationships;
            }
            set {
                this.relationships = value;
            }
        }
        
        /// <summary>
        /// The list is created first so that the dictionary entry captures a non-null list.
        /// </summary>
        public RelationshipsContainer() {
            this.Relationships = new List<Relationship>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "Relationship",
                            this.Relationships}};
        }
    }
    
    /// <summary>
    /// Groups Attribute definitions. AttributeNameConverter collects the names from every one of
    /// these groups reachable from Schema.Instance.
    /// </summary>
    public class AttributesContainer : XTreeInterfaces.IHasCollection {
        private string name;
        private Dictionary<string, object> collection;
        private List<Attribute> attributes;
        
        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<Attribute> Attributes {
            get {
                return this.attributes;
            }
            set {
                this.attributes = value;
            }
        }
        
        /// <summary>
        /// Collection exposes Attributes under the singular key "Attribute".
        /// </summary>
        public AttributesContainer() {
            this.Attributes = new List<Attribute>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "Attribute",
                            this.Attributes}};
        }
    }
    
    /// <summary>
    /// Groups Entity definitions, whose names EntityNameConverter offers for Entity.Name,
    /// Relationship.EntityA and Relationship.EntityB.
    /// </summary>
    public class EntitiesContainer : XTreeInterfaces.IHasCollection {
        private string name;
        private Dictionary<string, object> collection;
        private List<Entity> entities;
        
        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<Entity> Entities {
            get {
                return this.entities;
            }
            set {
                this.entities = value;
            }
        }
        
        public EntitiesContainer() {
            this.Entities = new List<Entity>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "Entity",
                            this.Entities}};
        }
    }
    
    /// <summary>
    /// Groups item lists. ListOfItemsNameConverter reads their names to offer choices for
    /// Attribute.PickList.
    /// </summary>
    public class ListsContainer : XTreeInterfaces.IHasCollection {
        private string name;
        private Dictionary<string, object> collection;
        private List<ListOfItems> listOfItems;
        
        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<ListOfItems> ListOfItems {
            get {
                return this.listOfItems;
            }
            set {
                this.listOfItems = value;
            }
        }
        
        public ListsContainer() {
            this.ListOfItems = new List<ListOfItems>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "ListOfItems",
                            this.ListOfItems}};
        }
    }
    
    /// <summary>
    /// Groups pair lists. ListOfPairsNameConverter reads their names to offer choices for
    /// RelationshipTypes.RelationshipType.
    /// </summary>
    public class PairsContainer : XTreeInterfaces.IHasCollection {
        private string name;
        private Dictionary<string, object> collection;
        private List<ListOfPairs> listOfPairs;
        
        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<ListOfPairs> ListOfPairs {
            get {
                return this.listOfPairs;
            }
            set {
                this.listOfPairs = value;
            }
        }
        
        public PairsContainer() {
            this.ListOfPairs = new List<ListOfPairs>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "ListOfPairs",
                            this.ListOfPairs}};
        }
    }
    
    /// <summary>
    /// An entity refers to its attributes only by name: each EntityAttribute stores a string chosen
    /// from the Attribute names, so renaming an Attribute leaves the existing EntityAttribute names
    /// unchanged.
    /// </summary>
    public class Entity : XTreeInterfaces.IHasCollection {
        private string name;
        private List<EntityAttribute> entityAttributes;
        private Dictionary<string, object> collection;
        
        /// <summary>
        /// The converter offers every existing entity name when this field is edited, including
        /// this entity's own current name.
        /// </summary>
        [XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(EntityNameConverter))]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<EntityAttribute> EntityAttributes {
            get {
                return this.entityAttributes;
            }
            set {
                this.entityAttributes = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        public Entity() {
            this.EntityAttributes = new List<EntityAttribute>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "EntityAttribute",
                            this.EntityAttributes}};
        }
    }
    
    /// <summary>
    /// Links two entities by name and stores the cardinality and the describing text for each
    /// direction. The read-only Label, CardinalityALabel and CardinalityBLabel properties derive
    /// display strings from those values.
    /// </summary>
    public class Relationship : XTreeInterfaces.IHasCollection {
        private string name;
        private string entityA;
        private string entityB;
        private CardinalityEnum atoBCardinality;
        private string atoBRelationship;
        private string btoARelationship;
        private Dictionary<string, object> collection;
        private List<Entity> describedWith;
        private List<RelationshipTypes> relationshipTypes;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Stored as plain text; nothing here checks that an entity with this name exists. EntityB
        /// works the same way.
        /// </summary>
        [System.ComponentModel.TypeConverterAttribute(typeof(EntityNameConverter))]
        [System.ComponentModel.Category("Entities")]
        public string EntityA {
            get {
                return this.entityA;
            }
            set {
                this.entityA = value;
            }
        }
        
        [System.ComponentModel.TypeConverterAttribute(typeof(EntityNameConverter))]
        [System.ComponentModel.Category("Entities")]
        public string EntityB {
            get {
                return this.entityB;
            }
            set {
                this.entityB = value;
            }
        }
        
        /// <summary>
        /// Its integer value indexes both label arrays below, so the label getters work only for
        /// values 0 to 3.
        /// </summary>
        [System.ComponentModel.Category("Cardinality")]
        public CardinalityEnum AtoBCardinality {
            get {
                return this.atoBCardinality;
            }
            set {
                this.atoBCardinality = value;
            }
        }
        
        [System.ComponentModel.Category("Relationship")]
        [System.ComponentModel.Description("The text used to describe the A to B relationship.")]
        public string AtoBRelationship {
            get {
                return this.atoBRelationship;
            }
            set {
                this.atoBRelationship = value;
            }
        }
        
        [System.ComponentModel.Category("Relationship")]
        [System.ComponentModel.Description("The text used to describe the B to A relationship.")]
        public string BtoARelationship {
            get {
                return this.btoARelationship;
            }
            set {
                this.btoARelationship = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        /// <summary>
        /// Appears in Collection under the key "Entity", not under its property name.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<Entity> DescribedWith {
            get {
                return this.describedWith;
            }
            set {
                this.describedWith = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<RelationshipTypes> RelationshipTypes {
            get {
                return this.relationshipTypes;
            }
            set {
                this.relationshipTypes = value;
            }
        }
        
        /// <summary>
        /// Joins both directions with the literal separator " /&lt;br&gt; ". For example, AtoB
        /// "owns" and BtoA "is owned by" give "owns /&lt;br&gt; is owned by". A null side
        /// contributes an empty string, since C# concatenation treats null as empty. Having no
        /// setter, it is not written by XmlSerializer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label {
            get {
                return this.AtoBRelationship + " /<br> " + this.BtoARelationship;
            }
        }
        
        /// <summary>
        /// Looks up the A-side text in CardinalityALabels using the enum's numeric value. OneToMany
        /// (2) gives "1" and ManyToMany (3) gives "m". A value cast from an integer outside 0 to 3
        /// throws IndexOutOfRangeException.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string CardinalityALabel {
            get {
                return this.CardinalityALabels[((int)(this.AtoBCardinality))];
            }
        }
        
        /// <summary>
        /// Same lookup on the B-side array: OneToZeroOrOne (0) gives "0,1", OneToOne (1) gives "1",
        /// and both OneToMany (2) and ManyToMany (3) give "n".
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string CardinalityBLabel {
            get {
                return this.CardinalityBLabels[((int)(this.AtoBCardinality))];
            }
        }
        
        /// <summary>
        /// Position i holds the label for the CardinalityEnum member whose value is i, so the order
        /// must match the enum. A new enum member needs a new entry here and in CardinalityBLabels.
        /// </summary>
        protected string[] CardinalityALabels = new string[] {
                "1",
                "1",
                "1",
                "m"};
        protected string[] CardinalityBLabels = new string[] {
                "0,1",
                "1",
                "n",
                "n"};
        
        /// <summary>
        /// Both lists are created before Collection is built, so both dictionary entries point at
        /// live lists.
        /// </summary>
        public Relationship() {
            this.DescribedWith = new List<Entity>();
            this.RelationshipTypes = new List<RelationshipTypes>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "Entity",
                            this.DescribedWith},
                    {
                            "RelationshipTypes",
                            this.RelationshipTypes}};
        }
    }
    
    /// <summary>
    /// A leaf that refers from an Entity to an Attribute by name. Collection has only a getter and
    /// always returns null, as it does in each leaf class here.
    /// </summary>
    public class EntityAttribute : XTreeInterfaces.IHasCollection {
        private string name;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(AttributeNameConverter))]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnoreAttribute()]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }
    
    /// <summary>
    /// Defines a named attribute. PickList holds the name of a ListOfItems chosen from
    /// ListOfItemsNameConverter's choices and is stored as an XML attribute.
    /// </summary>
    public class Attribute : XTreeInterfaces.IHasCollection {
        private string name;
        private string pickList;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Options")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ListOfItemsNameConverter))]
        public string PickList {
            get {
                return this.pickList;
            }
            set {
                this.pickList = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }

    /// <summary>
    /// Supplies a property grid dropdown of Attribute names. GetStandardValuesExclusive is not
    /// overridden, so the StringConverter default still lets a user type a name that is not in the
    /// list.
    /// </summary>
    public class AttributeNameConverter : System.ComponentModel.StringConverter {
        
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }
        
        /// <summary>
        /// Builds a new list on every call, so the dropdown reflects edits made since it was last
        /// opened. Each AttributesContainer and each Attribute inside it is visited, and duplicate
        /// names appear once per occurrence. If no Schema has been constructed yet, Instance is
        /// null and the call throws NullReferenceException.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
            var names = new List<string>();
            Schema.Instance.AttributesContainer.ForEach(t => t.Attributes.ForEach(a => names.Add(a.Name)));
            // Sorting uses the default string comparer; names found in the order "Zip", "Age",
            // "Name" are shown as "Age", "Name", "Zip", and a null name sorts first.
            names.Sort();
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(names);
        }
    }
    
    /// <summary>
    /// Works like AttributeNameConverter but over entities. It is attached to Entity.Name and to
    /// Relationship.EntityA and EntityB.
    /// </summary>
    public class EntityNameConverter : System.ComponentModel.StringConverter {
        
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }
        
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
            var names = new List<string>();
            // Walks every EntitiesContainer and then every Entity inside it, across all groups.
            Schema.Instance.EntitiesContainer.ForEach(t => t.Entities.ForEach(a => names.Add(a.Name)));
            names.Sort();
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(names);
        }
    }
    
    /// <summary>
    /// Works like AttributeNameConverter but collects ListOfItems names for Attribute.PickList.
    /// </summary>
    public class ListOfItemsNameConverter : System.ComponentModel.StringConverter {
        
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }
        
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
            var names = new List<string>();
            Schema.Instance.ListsContainer.ForEach(t => t.ListOfItems.ForEach(l => names.Add(l.Name)));
            names.Sort();
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(names);
        }
    }
    
    /// <summary>
    /// Works like AttributeNameConverter but collects ListOfPairs names for
    /// RelationshipTypes.RelationshipType.
    /// </summary>
    public class ListOfPairsNameConverter : System.ComponentModel.StringConverter {
        
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }
        
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) {
            var names = new List<string>();
            Schema.Instance.PairsContainer.ForEach(t => t.ListOfPairs.ForEach(l => names.Add(l.Name)));
            names.Sort();
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(names);
        }
    }

    /// <summary>
    /// Same shape as EntityAttribute: a name chosen from the Attribute names, stored as an XML
    /// attribute, with a null Collection.
    /// </summary>
    public class RelationshipAttribute : XTreeInterfaces.IHasCollection {
        private string name;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(AttributeNameConverter))]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }


        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }
    
    /// <summary>
    /// A named pick list whose ListItem children are reachable through Collection under the key
    /// "ListItem".
    /// </summary>
    public class ListOfItems : XTreeInterfaces.IHasCollection {
        private string name;
        private List<ListItem> items;
        private Dictionary<string, object> collection;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<ListItem> Items {
            get {
                return this.items;
            }
            set {
                this.items = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        /// <summary>
        /// Items must exist before Collection is built so the dictionary entry is not null.
        /// </summary>
        public ListOfItems() {
            this.Items = new List<ListItem>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "ListItem",
                            this.Items}};
        }
    }
    
    /// <summary>
    /// A single pick-list entry that carries only a name and has no children.
    /// </summary>
    public class ListItem : XTreeInterfaces.IHasCollection {
        private string name;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }
    
    /// <summary>
    /// A named list of PairItem entries, reachable through Collection under the key "PairItem".
    /// </summary>
    public class ListOfPairs : XTreeInterfaces.IHasCollection {
        private string name;
        private List<PairItem> pairs;
        private Dictionary<string, object> collection;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<PairItem> Pairs {
            get {
                return this.pairs;
            }
            set {
                this.pairs = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return this.collection;
            }
            protected set {
                this.collection = value;
            }
        }
        
        public ListOfPairs() {
            this.Pairs = new List<PairItem>();
            this.Collection = new Dictionary<string, object>{
                    {
                            "PairItem",
                            this.Pairs}};
        }
    }
    
    /// <summary>
    /// One entry of a pair list: a name plus the two strings A_Is and B_Is. All three are written
    /// as XML attributes, the last two under those exact names.
    /// </summary>
    public class PairItem : XTreeInterfaces.IHasCollection {
        private string name;
        private string aIs;
        private string bIs;
        
        [XmlAttributeAttribute()]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [XmlAttributeAttribute(AttributeName="A_Is")]
        [System.ComponentModel.Category("Pair")]
        public string A_Is {
            get {
                return this.aIs;
            }
            set {
                this.aIs = value;
            }
        }
        
        [XmlAttributeAttribute(AttributeName="B_Is")]
        [System.ComponentModel.Category("Pair")]
        public string B_Is {
            get {
                return this.bIs;
            }
            set {
                this.bIs = value;
            }
        }

        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }

    /// <summary>
    /// Attached to a Relationship through its RelationshipTypes list. RelationshipType stores the
    /// name of a ListOfPairs, picked through ListOfPairsNameConverter, and both properties are
    /// written as XML attributes with explicit names.
    /// </summary>
    public class RelationshipTypes : XTreeInterfaces.IHasCollection {
        private string name;
        private string relationshipType;
        
        [XmlAttributeAttribute(AttributeName="Name")]
        [System.ComponentModel.Category("Name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        [XmlAttributeAttribute(AttributeName="RelationshipType")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ListOfPairsNameConverter))]
        [System.ComponentModel.Category("Relationship")]
        [System.ComponentModel.Description("Specifies a list of relationship types.")]
        public string RelationshipType {
            get {
                return this.relationshipType;
            }
            set {
                this.relationshipType = value;
            }
        }

        [XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, object> Collection {
            get {
                return null;
            }
        }
    }
    
    /// <summary>
    /// The values are given explicitly because Relationship uses them as array indices; 0 to 3
    /// match the four positions of CardinalityALabels and CardinalityBLabels. XmlSerializer writes
    /// enum values by member name, so renaming a member changes the text it writes and expects.
    /// </summary>
    public enum CardinalityEnum {
        OneToZeroOrOne = 0,
        OneToOne = 1,
        OneToMany = 2,
        ManyToMany = 3,
    }
}
