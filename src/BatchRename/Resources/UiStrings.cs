/*
 * Loads user-interface text into public static fields by looking up numbered entries in
 * QueryStrings.StringTable. All field initializers run in declaration order, once, before any
 * static field of the class is first used. Every lookup happens then rather than on each read, so
 * later reads return the stored strings and do not repeat the lookup. If a lookup throws during
 * that step, the class fails to initialize and every later access to its fields throws
 * TypeInitializationException. The named fields give single strings, while StringList gathers a
 * further 80 entries into one array read by position.
 */
namespace BatchRename.Resources
{
    /// <summary>
    /// Common Variables
    /// </summary>
    class UiStrings
    {
        /// <summary>
        /// These fields are public, static and not readonly, so any code can replace one at run
        /// time and every later reader sees the replacement.
        /// </summary>
        public static string ResourceString01 = QueryStrings.StringTable.GetString(6216);
        public static string ResourceString02 = QueryStrings.StringTable.GetString(6228);
        public static string ResourceString03 = QueryStrings.StringTable.GetString(6242);

        /// <summary>
        /// These two load the same entries as RenameItem.ItemTypeString, but that property looks
        /// them up itself on each read instead of using these fields. The two therefore drift apart
        /// if a field here is reassigned.
        /// </summary>
        public static string ResourceString04 = QueryStrings.StringTable.GetString(1942);
        public static string ResourceString05 = QueryStrings.StringTable.GetString(1954);
        public static string ResourceString06 = QueryStrings.StringTable.GetString(6276);

        public static string ResourceString07 = QueryStrings.StringTable.GetString(6380);

        public static string ResourceString08 = QueryStrings.StringTable.GetString(6484);

        public static string ResourceString09 = QueryStrings.StringTable.GetString(6602);
        public static string ResourceString10 = QueryStrings.StringTable.GetString(6720);

        public static string ResourceString11 = QueryStrings.StringTable.GetString(6770);
        public static string ResourceString12 = QueryStrings.StringTable.GetString(6830);
        public static string ResourceString13 = QueryStrings.StringTable.GetString(6888);
        public static string ResourceString14 = QueryStrings.StringTable.GetString(6936);

        public static string ResourceString15 = QueryStrings.StringTable.GetString(6994);
        public static string ResourceString16 = QueryStrings.StringTable.GetString(7050);

        public static string ResourceString17 = QueryStrings.StringTable.GetString(7130);
        public static string ResourceString18 = QueryStrings.StringTable.GetString(7196);
        /// <summary>
        /// Assigned a literal instead of a table lookup, so no lookup runs for this field during
        /// initialization.
        /// </summary>
        public static string ResourceString19 = "";
        public static string ResourceString20 = QueryStrings.StringTable.GetString(7262);

        /// <summary>
        /// Entry 7276 is loaded twice, here and into ResourceString30, giving two independent
        /// fields that start equal; reassigning one leaves the other unchanged.
        /// </summary>
        public static string ResourceString21 = QueryStrings.StringTable.GetString(7276);

        public static string ResourceString22 = QueryStrings.StringTable.GetString(7288);

        public static string ResourceString23 = QueryStrings.StringTable.GetString(7308);

        public static string ResourceString24 = QueryStrings.StringTable.GetString(7336);

        public static string ResourceString25 = QueryStrings.StringTable.GetString(7378);
        public static string ResourceString26 = QueryStrings.StringTable.GetString(7412);
        /// <summary>
        /// Also a literal, like ResourceString19, so no lookup runs for it.
        /// </summary>
        public static string ResourceString27 = "";

        public static string ResourceString28 = QueryStrings.StringTable.GetString(7450);
        public static string ResourceString29 = QueryStrings.StringTable.GetString(7468);
        /// <summary>
        /// Same table entry as ResourceString21.
        /// </summary>
        public static string ResourceString30 = QueryStrings.StringTable.GetString(7276);
        public static string ResourceString31 = QueryStrings.StringTable.GetString(7484);

        public static string ResourceString32 = QueryStrings.StringTable.GetString(7526);

        public static string ResourceString33 = QueryStrings.StringTable.GetString(7564);

        public static string ResourceString34 = QueryStrings.StringTable.GetString(7624);

        public static string ResourceString35 = QueryStrings.StringTable.GetString(7684);

        /// <summary>
        /// Field names run from 01 to 39 in declaration order and have no arithmetic link to the
        /// table numbers passed in, so finding a field's entry means reading its initializer.
        /// </summary>
        public static string ResourceString36 = QueryStrings.StringTable.GetString(7726);
        public static string ResourceString37 = QueryStrings.StringTable.GetString(7828);
        public static string ResourceString38 = QueryStrings.StringTable.GetString(7930);
        public static string ResourceString39 = QueryStrings.StringTable.GetString(8034);

        /// <summary>
        /// Readonly only stops StringList itself being reassigned; any caller can still overwrite
        /// its elements. It holds 80 entries in the listed order, so valid indices are 0 to 79, and
        /// any index outside that range throws IndexOutOfRangeException. Inserting or removing an
        /// entry shifts the index of every later one, which breaks code that reads by fixed
        /// position.
        /// </summary>
        public readonly static string[] StringList = new string[] {
            QueryStrings.StringTable.GetString(8138),
            QueryStrings.StringTable.GetString(8152),
            QueryStrings.StringTable.GetString(8180),
            QueryStrings.StringTable.GetString(8198),
            QueryStrings.StringTable.GetString(8212),
            QueryStrings.StringTable.GetString(8226),
            QueryStrings.StringTable.GetString(8238),
            QueryStrings.StringTable.GetString(8254),
            QueryStrings.StringTable.GetString(8272),
            QueryStrings.StringTable.GetString(8284),
            QueryStrings.StringTable.GetString(8298),
            QueryStrings.StringTable.GetString(8316),
            QueryStrings.StringTable.GetString(8332),
            QueryStrings.StringTable.GetString(8346),
            QueryStrings.StringTable.GetString(8356),
            QueryStrings.StringTable.GetString(8392),
            QueryStrings.StringTable.GetString(8402),
            QueryStrings.StringTable.GetString(8418),
            QueryStrings.StringTable.GetString(8430),
            QueryStrings.StringTable.GetString(8446),
            QueryStrings.StringTable.GetString(8470),
            QueryStrings.StringTable.GetString(8496),
            QueryStrings.StringTable.GetString(8506),
            QueryStrings.StringTable.GetString(8532),
            QueryStrings.StringTable.GetString(8548),
            QueryStrings.StringTable.GetString(8572),
            QueryStrings.StringTable.GetString(8598),
            QueryStrings.StringTable.GetString(8616),
            QueryStrings.StringTable.GetString(8636),
            QueryStrings.StringTable.GetString(8650),
            QueryStrings.StringTable.GetString(8676),
            QueryStrings.StringTable.GetString(8692),
            QueryStrings.StringTable.GetString(8708),
            QueryStrings.StringTable.GetString(8730),
            QueryStrings.StringTable.GetString(8758),
            QueryStrings.StringTable.GetString(8770),
            QueryStrings.StringTable.GetString(8784),
            QueryStrings.StringTable.GetString(8796),
            QueryStrings.StringTable.GetString(8820),
            QueryStrings.StringTable.GetString(8836),
            QueryStrings.StringTable.GetString(8850),
            QueryStrings.StringTable.GetString(8886),
            QueryStrings.StringTable.GetString(8898),
            QueryStrings.StringTable.GetString(8910),
            QueryStrings.StringTable.GetString(8922),
            QueryStrings.StringTable.GetString(8936),
            QueryStrings.StringTable.GetString(8960),
            QueryStrings.StringTable.GetString(8996),
            QueryStrings.StringTable.GetString(9034),
            QueryStrings.StringTable.GetString(9050),
            QueryStrings.StringTable.GetString(9066),
            QueryStrings.StringTable.GetString(9086),
            QueryStrings.StringTable.GetString(9124),
            QueryStrings.StringTable.GetString(9148),
            QueryStrings.StringTable.GetString(9168),
            QueryStrings.StringTable.GetString(9190),
            QueryStrings.StringTable.GetString(9204),
            QueryStrings.StringTable.GetString(9234),
            QueryStrings.StringTable.GetString(9250),
            QueryStrings.StringTable.GetString(9262),
            QueryStrings.StringTable.GetString(9280),
            QueryStrings.StringTable.GetString(9296),
            QueryStrings.StringTable.GetString(9326),
            QueryStrings.StringTable.GetString(9346),
            QueryStrings.StringTable.GetString(9362),
            QueryStrings.StringTable.GetString(9384),
            QueryStrings.StringTable.GetString(9402),
            QueryStrings.StringTable.GetString(9422),
            QueryStrings.StringTable.GetString(9448),
            QueryStrings.StringTable.GetString(9460),
            QueryStrings.StringTable.GetString(9484),
            QueryStrings.StringTable.GetString(9502),
            QueryStrings.StringTable.GetString(9516),
            QueryStrings.StringTable.GetString(9532),
            QueryStrings.StringTable.GetString(9554),
            QueryStrings.StringTable.GetString(9576),
            QueryStrings.StringTable.GetString(9590),
            QueryStrings.StringTable.GetString(9604),
            QueryStrings.StringTable.GetString(9622),
            QueryStrings.StringTable.GetString(9652)
        };
    } // class UiStrings
} // namespace
