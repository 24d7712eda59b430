/*
 * Turns an integer id into a string by mapping the id to a slot number, picking the stored literal
 * for that slot, and XORing each of its characters with a repeating eight-character key.
 * DecodeString is the only entry point. It first undoes a fixed XOR on the id to get the slot,
 * then returns the cached result if that slot was built before. On a miss it builds the result
 * character by character, stores it in the shared static cache and returns it. The static
 * constructor fills the key and creates the cache, and the runtime runs it before any call.
 */
namespace lanvalin.ui.login
{
    /// <summary>
    /// All members are static, so no instance is needed to use it; every call shares the same key
    /// and cache.
    /// </summary>
    internal sealed class StringDecoder
    {
        /// <summary>
        /// Eight-character key shared by every call; result character i uses key position (i + id)
        /// % 8, so the key offset comes from the id and wraps every eight characters.
        /// </summary>
        private static readonly char[] keyChars;

        /// <summary>
        /// One slot per switch case, indexed by slot number; a null slot means that entry has not
        /// been built yet, and a filled slot is returned as is on later calls.
        /// </summary>
        private static readonly string[] cache;

        /// <summary>
        /// Runs once before the class is first used, so DecodeString can rely on keyChars and cache
        /// being non-null.
        /// </summary>
        static StringDecoder()
        {
            char[] array = new char[8]
            {
                '┎', 'Д', '\u0f33', '㕘', 'ॵ', '㔖', '\u0a4f', 'ᓭ'
            };
            keyChars = array;
            // 133 slots match cases 0 through 132 below; a case numbered past 132 needs this size
            // raised, or cache[num] throws IndexOutOfRangeException before the switch is reached.
            cache = new string[133];
        }

        /// <summary>
        /// Callers pass the encoded id, not the slot number. Precondition: id ^ 1250637008 must lie
        /// in 0..132; any other id makes cache[num] throw IndexOutOfRangeException. Once a slot is
        /// cached, repeated calls with that id return the same string instance.
        /// </summary>
        internal static string DecodeString(int id)
        {
            // XOR is its own inverse, so the id for slot n is n ^ 1250637008. The constant equals
            // 8 × 156329626, so its low three bits are zero and id % 8 equals num % 8; the id for
            // slot 3 leaves remainder 3. The constant is below 2^31 and slots touch only the low
            // eight bits, so every valid id is positive.
            int num = id ^ 1250637008;
            string text;
            // Cache hit: the assignment inside the condition reads the slot and keeps it in text,
            // and the method returns without reaching the switch or the key loop.
            if ((text = cache[num]) != null)
            {
                return text;
            }
            string @string;
            // Picks the stored literal for this slot; the literal is only the input to the XOR
            // loop below, not the text that is returned.
            switch (num)
            {
                default:
                    @string = null;
                    break;
                case 0:
                    @string = "嵠徎蚲杸鼑干柇駔灈僕嬤㕧";
                    break;
                // An empty literal gives an empty result because the loop below runs zero times;
                // that result is non-null, so it is cached like any other.
                case 1:
                    @string = "";
                    break;
                case 2:
                    @string = "幢嘺炚朐";
                    break;
                case 3:
                    @string = "㔨";
                    break;
                case 4:
                    @string = "䞿氿";
                    break;
                case 5:
                    @string = "摕";
                    break;
                case 6:
                    @string = "";
                    break;
                case 7:
                    @string = "";
                    break;
                case 8:
                    @string = "";
                    break;
                case 9:
                    @string = "";
                    break;
                case 10:
                    @string = "";
                    break;
                case 11:
                    @string = "";
                    break;
                case 12:
                    @string = "ॆ㔦卦";
                    break;
                case 13:
                    @string = "僳柇駔寑辵姍쩐娠穛\uf555䖮\uda07";
                    break;
                case 14:
                    @string = "";
                    break;
                case 15:
                    @string = "䛝";
                    break;
                case 16:
                    @string = "┣";
                    break;
                case 17:
                    @string = "";
                    break;
                case 18:
                    @string = "嵾㕩ी穛䕕䂵厊榜舊喝壀";
                    break;
                case 19:
                    @string = "";
                    break;
                case 20:
                    @string = "श";
                    break;
                case 21:
                    @string = "㔬";
                    break;
                case 22:
                    @string = "秿蔼毖漪\uf029";
                    break;
                case 23:
                    @string = "ᓧ";
                    break;
                case 24:
                    @string = "";
                    break;
                case 25:
                    @string = "";
                    break;
                case 26:
                    @string = "";
                    break;
                case 27:
                    @string = "";
                    break;
                case 28:
                    @string = "";
                    break;
                case 29:
                    @string = "䎒澪䬺";
                    break;
                case 30:
                    @string = "";
                    break;
                case 31:
                    @string = "";
                    break;
                case 32:
                    @string = "";
                    break;
                case 33:
                    @string = "";
                    break;
                case 34:
                    @string = "";
                    break;
                case 35:
                    @string = "㔑ऑ";
                    break;
                case 36:
                    @string = "";
                    break;
                case 37:
                    @string = "";
                    break;
                case 38:
                    @string = "ਿᒙ║啅汑傮鲁";
                    break;
                case 39:
                    @string = "ᒝ╺ы幢嘺甎抝";
                    break;
                case 40:
                    @string = "";
                    break;
                case 41:
                    @string = "";
                    break;
                case 42:
                    @string = "";
                    break;
                case 43:
                    @string = "";
                    break;
                case 44:
                    @string = "偲姾鼰䩋欃蓩嘔篖े㔣\u0a7a";
                    break;
                case 45:
                    @string = "";
                    break;
                case 46:
                    @string = "";
                    break;
                case 47:
                    @string = "";
                    break;
                case 48:
                    @string = "";
                    break;
                case 49:
                    @string = "";
                    break;
                case 50:
                    @string = "";
                    break;
                case 51:
                    @string = "";
                    break;
                case 52:
                    @string = "";
                    break;
                case 53:
                    @string = "";
                    break;
                case 54:
                    @string = "਼ᒁ║緻崵嵟芳";
                    break;
                case 55:
                    @string = "";
                    break;
                case 56:
                    @string = "";
                    break;
                case 57:
                    @string = "Ѥཬ暷籝帷漿";
                    break;
                case 58:
                    @string = "";
                    break;
                case 59:
                    @string = "";
                    break;
                case 60:
                    @string = "褡䧭罺鼰欃蓩芶㕪ी㔣儘";
                    break;
                case 61:
                    @string = "";
                    break;
                case 62:
                    @string = "";
                    break;
                case 63:
                    @string = "";
                    break;
                case 64:
                    @string = "";
                    break;
                case 65:
                    @string = "";
                    break;
                case 66:
                    @string = "";
                    break;
                case 67:
                    @string = "";
                    break;
                case 68:
                    @string = "";
                    break;
                case 69:
                    @string = "斾";
                    break;
                case 70:
                    @string = "ਬᒌ╼Ѱ";
                    break;
                case 71:
                    @string = "钹";
                    break;
                case 72:
                    @string = "䈢挜";
                    break;
                case 73:
                    @string = "噙嘚";
                    break;
                case 74:
                    @string = "";
                    break;
                case 75:
                    @string = "";
                    break;
                case 76:
                    @string = "抺刞糋郈欔闅鞮";
                    break;
                case 77:
                    @string = "坖浆";
                    break;
                case 78:
                    @string = "";
                    break;
                case 79:
                    @string = "䛫";
                    break;
                case 80:
                    @string = "";
                    break;
                case 81:
                    @string = "漵\uf03f䲷";
                    break;
                case 82:
                    @string = "";
                    break;
                case 83:
                    @string = "";
                    break;
                case 84:
                    @string = "ख㔧";
                    break;
                case 85:
                    @string = "";
                    break;
                case 86:
                    @string = "";
                    break;
                case 87:
                    @string = "";
                    break;
                case 88:
                    @string = "";
                    break;
                case 89:
                    @string = "埻稛幹氅笛卐";
                    break;
                case 90:
                    @string = "";
                    break;
                case 91:
                    @string = "";
                    break;
                case 92:
                    @string = "ख़";
                    break;
                case 93:
                    @string = "㕣";
                    break;
                case 94:
                    @string = "罸";
                    break;
                case 95:
                    @string = "ᒛ";
                    break;
                case 96:
                    @string = "";
                    break;
                case 97:
                    @string = "";
                    break;
                case 98:
                    @string = "";
                    break;
                case 99:
                    @string = "";
                    break;
                case 100:
                    @string = "";
                    break;
                case 101:
                    @string = "";
                    break;
                case 102:
                    @string = "午娐簿褱༉";
                    break;
                case 103:
                    @string = "ᒉ╬";
                    break;
                case 104:
                    @string = "";
                    break;
                case 105:
                    @string = "";
                    break;
                case 106:
                    @string = "峜䁰扔偦";
                    break;
                case 107:
                    @string = "江斝";
                    break;
                case 108:
                    @string = "褡䧭罺鼰";
                    break;
                case 109:
                    @string = "增蝶槂꺯";
                    break;
                case 110:
                    @string = "";
                    break;
                case 111:
                    @string = "";
                    break;
                case 112:
                    @string = "樔偌瀥暯";
                    break;
                case 113:
                    @string = "咼式昹";
                    break;
                case 114:
                    @string = "";
                    break;
                case 115:
                    @string = "壐葌궇秈";
                    break;
                case 116:
                    @string = "";
                    break;
                case 117:
                    @string = "箲蝶焈䈑";
                    break;
                case 118:
                    @string = "";
                    break;
                case 119:
                    @string = "嬌倦坵";
                    break;
                case 120:
                    @string = "睧䭍盜杞";
                    break;
                case 121:
                    @string = "";
                    break;
                case 122:
                    @string = "";
                    break;
                case 123:
                    @string = "";
                    break;
                case 124:
                    @string = "";
                    break;
                case 125:
                    @string = "";
                    break;
                case 126:
                    @string = "";
                    break;
                case 127:
                    @string = "";
                    break;
                case 128:
                    @string = "╪Ѡཬ穂崭箲蝶";
                    break;
                case 129:
                    @string = "";
                    break;
                case 130:
                    @string = "བྷ㔬प稌帗婉꠷枆蝿";
                    break;
                case 131:
                    @string = "";
                    break;
                // Slot 132 is the highest case and the last slot the 133-entry cache can hold.
                case 132:
                    @string = "ऑ㕢ਐ寷煖緻崵搉樗";
                    break;
            }
            string text2 = @string;
            // XOR maps one character to one character, so the result has exactly as many
            // characters as the literal.
            int num2 = text2.Length;
            char[] array = new char[num2];
            char[] array2 = keyChars;
            // num3 is the key length, 8; taking it from the array keeps the modulus in step with
            // the key table's size.
            int num3 = array2.Length;
            // Walks the literal once, filling the result array position by position.
            for (int i = 0; i < num2; i++)
            {
                // Character i is XORed with keyChars[(i + id) % 8], so the key position starts at
                // id % 8 and wraps. With id % 8 equal to 6 and a three-character literal, the
                // positions used are 6, 7, then 0. Valid ids are positive and far below
                // int.MaxValue, so i + id neither overflows nor goes negative, and the index stays
                // in 0..7. Applying the same XOR to the output gives back the literal.
                array[i] = (char)(text2[i] ^ array2[(i + id) % num3]);
            }
            // Builds the result from the XORed characters; the literal itself is left unchanged.
            @string = new string(array);
            // Stores the result so the next call with this id stops at the cache check; nothing in
            // the class removes it. The result depends only on id, so storing it again from
            // another call writes an equal string.
            cache[num] = @string;
            // On a miss, returns the freshly built string, the same instance now held in the
            // cache.
            return @string;
        }
    }
}
