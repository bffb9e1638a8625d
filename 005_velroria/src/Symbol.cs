using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace velroria
{
    /// <summary>
    /// Parses and holds individual symbol information.
    /// </summary>
    public class Symbol
    {
        /// <summary>
        /// A static enum to hold type constants. This allows us to use the type() function.
        /// NOTE: These constant values match the enum constants in velroria.h. They must remain in sync.
        /// </summary>
        public enum TypeConstants
        : int
        {
            /// <summary>
            /// Empty and Invalid sit outside the bit layout; every other value is tested with a
            /// mask by IsEquity, so the 0x08 bit must stay set on Stock through Sector and clear on
            /// futures, forex and spreads.
            /// </summary>
            Empty = 0,
            Invalid = -1,
            Future = 0x01,
            FutureOption = 0x02,
            Forex = 0x03,
            CommodityCode = 0x04,
            Equity = 0x08,
            Stock = 0x09,
            Index = 0x0A,
            MutualFund = 0x0B,
            MMMutualFund = 0x0C,
            Sector = 0x0D,
            FutureSpread = 0x10,
            FutureOptionSpread = 0x11,
        };

        #region Variables
        /// <summary>
        /// Accepted shapes, in order: "$" plus 1-5 letters, a letter plus up to 11 letters, digits
        /// or dashes, "_" plus 14-24 characters, "^" plus exactly 6 letters, and a root with a one
        /// or two letter suffix after a dot. Input is matched as given, so lower case fails here
        /// even though ProcessSymbol upper-cases.
        /// </summary>
        static Regex _reg = new Regex("(^\\$[A-Z]{1,5}$)|(^[A-Z]{1}[A-Z0-9-]{0,11}$"
            + ")|(^_[A-Z0-9_]{14,24}$)|(^\\^[A-Z]{6}$)|(^[A-Z]{1}[A-Z0-9-]{0,8}[\\.]{1}[A-Z]{1,2}$)");
        protected string _symbol;
        protected string _root;
        protected bool _isCall;
        protected bool _isPut;
        protected char _exchange;
        protected char _month;
        protected ushort _year;
        protected ulong _strike;
        protected TypeConstants _type;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Construct a symbol from it's string representation
        /// </summary>
        /// <param name="name">Example: "@ESU9" or "IBM"</param>
        public Symbol(string name)
        {
            // A parse failure is only traced and never thrown, so a bad name leaves the object
            // cleared with its previous or default type rather than raising.
            ProcessSymbol(name);
        }
        #endregion Constructor

        #region Public Interface
        /// <summary>
        /// Output only: The name of this symbol as a string
        /// </summary>
        public string Name { get { return _symbol; } set { ProcessSymbol(value); } }
        /// <summary>
        /// Output only: The type of this symbol
        /// </summary>
        public TypeConstants Type { get { return _type; } }
        /// <summary>
        /// The root of this symbol.
        /// Example: root for IBM = IBM while root for @ESU9 = @ES
        /// </summary>
        public string Root { get { return _root; } }
        /// <summary>
        /// Output only: TRUE if this is a call option.
        /// </summary>
        public bool IsCall { get { return _isCall; } }
        /// <summary>
        /// Output only: TRUE if this is a put option.
        /// </summary>
        public bool IsPut { get { return _isPut; } }
        /// <summary>
        /// Our exchange code for this symbol (set to 'A' if none specified).
        /// </summary>
        public char Exchange { get { return _exchange; } set { _exchange = value; } }
        /// <summary>
        /// Output only: The month code
        /// </summary>
        public char Month { get { return _month; } }
        /// <summary>
        /// Output only: The year
        /// 1982 will be returned a "82"
        /// 2025 will be returned a "25"
        /// </summary>
        public ushort Year { get { return _year; } }
        /// <summary>
        /// Output only: The strike
        /// </summary>
        public ulong Strike { get { return _strike; } }
        /// <summary>
        /// Output only: True if this is an equity (includes Stock, Indexes, Mutual Funds, MMMutualFunds, or Sectors)
        /// </summary>
        public bool IsEquity { get { return _type != TypeConstants.Invalid && (_type & TypeConstants.Equity) != 0; } }
        /// <summary>
        /// Output only: True if this is a spread (as opposed to a flat future)
        /// </summary>
        public bool IsSpread { get { return (_type == TypeConstants.FutureSpread || _type == TypeConstants.FutureOptionSpread); } }
        /// <summary>
        /// Output only: True if this is a swap future type (open interest only symbol, for C/P swaps)
        /// </summary>
        public bool IsSwap { get { return _type == TypeConstants.Future && _root.Length > 2; } }
        /// <summary>
        /// Resets this Symbol to an empty symbol
        /// </summary>
        public void Clear()
        {
            _symbol = "";
            _root = "";
            _isPut = false;
            _isCall = false;
            _exchange = '\0';
            _month = '\0';
            _year = 0;
            _strike = 0;
        }
        /// <summary>
        /// Spread legs are parsed as standalone symbols; only future legs are rewritten, e.g. a leg
        /// parsed as root "ES", month 'H', year 2025 becomes "ESH25". Other legs keep their name.
        /// </summary>
        private string AdjustContractYear(string contract)
        {
            Symbol s = new Symbol(contract);
            if (s.Type != TypeConstants.Future) return s.Name;

            return string.Format("{0}{1}{2}", s.Root, s.Month, (s.Year % 100).ToString("00"));
        }
        /// <summary>
        /// Returns this symbol name with a two digit year, as long as this symbol includes a year. Otherwise just returns the standard symbol name.
        /// </summary>
        public string NameWithTwoDigitYear()
        {
            return NameWithTwoDigitYear(DateTime.Now);
        }
        /// <summary>
        /// Returns this symbol name with a two digit year (with a particular reference year), as long as this symbol includes a year. Otherwise just returns the standard symbol name.
        /// </summary>
        public string NameWithTwoDigitYear(DateTime timestamp)
        {
            // The timestamp parameter does not take part in the result; the year always comes from
            // the parsed fields.
            string s = null;

            if (_type == TypeConstants.Future)
            {
                s = string.Format("{0}{1}{2}", Root, Month, (Year % 100).ToString("00"));
            }
            else if (IsSpread)
            {
                // Spread names are split on '_'; the first two parts are copied as they are, and
                // legs start at index 2. A spread with fewer than two parts throws
                // IndexOutOfRangeException here.
                string[] parts = _symbol.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                s = string.Format("_{0}_{1}", parts[0], parts[1]);

                for (int i = 2; i < parts.Length; ++i)
                {
                    s += string.Format("_{0}", AdjustContractYear(parts[i]));
                }
            }
            else
            {
                s = _symbol;
            }

            return s;
        }
        /// <summary>
        /// Checks to see if a symbol string is valid.
        /// </summary>
        /// <param name="symbol">symbol string to check</param>
        /// <returns>true or false</returns>
        public static bool IsValid(string symbol)
        {
            return _reg.IsMatch(symbol);
        }
        #endregion Public Interface

        #region Helper Functions
        /// <summary>
        /// Processes the passed in symbol string and creates the equivalent symbol object
        /// </summary>
        /// <param name="symbol">symbol string to process</param>
        protected void ProcessSymbol(string symbol)
        {
            // Clear does not reset _type, so an earlier type survives when the parse below bails
            // out before assigning one, e.g. the Name setter given an invalid string.
            Clear();

            try
            {
                // Don't bother to do anything until we know we have a symbol
                if (symbol == null || symbol.Length == 0 || symbol.Length > 60)
                    throw(new Exception("invalid symbol"));

                // First set all characters to upper case and get rid of extraneous characters
                symbol = symbol.Trim().ToUpper();
                for (int k = 0; k < symbol.Length; k++)
                {
                    // Only printable ASCII is allowed. The '_' test can never be reached, because
                    // '_' (95) is already inside the printable range.
                    if(symbol[k] < (char)32 || symbol[k] >= (char)127)
                    {
                        if(symbol[k] != '_')    // Weird exception for spreads
                            throw(new Exception("symbol contains invalid characters"));
                    }
                }

                // Store the symbol
                _symbol = symbol;

                // Now figure out the type of symbol.
                ushort start = (ushort)symbol.Length;
                ushort symbolLen = 0;
                uint stm = 0;
                char c = '\0', month = '\0';

                // Any name starting with "_S" is a spread and the whole name becomes its root; a
                // '|' anywhere in it makes it an option spread.
                if (symbol.StartsWith("_S"))
                {
                    _root = symbol;
                    _type = (symbol.Contains("|") ? TypeConstants.FutureOptionSpread : TypeConstants.FutureSpread);
                }
                else if(start > 2 && Char.IsDigit(symbol[symbol.Length - 1]) && symbol[0] != '$')
                {
                    // Check for a future
                    symbolLen = (ushort)(symbol[start -= 1] - 0x30);

                    ushort i = 1;
                    for(ushort j = 1; j < (start - 1); j++)
                    {
                        c = symbol[start - j];

                        if(false == Char.IsDigit(c))
                            break;

                        symbolLen += (ushort)((c - 0x30) * (ushort)Math.Pow(10, j));
                        ++i;
                    }

                    // Step back past the year digits; the character before them is the month code,
                    // and the root may be at most 4 characters long.
                    if((start -= (ushort)(i - 1)) > 1)
                    {
                        month = symbol[start -= 1];
                        if(start <= 4)
                        {
                            // A 4-character prefix starting with 'M' loses its last character from
                            // the root, e.g. "MABCZ5" gives root "MAB".
                            if(4 == start && 'M' == symbol[0])
                                _root = symbol.Substring(0, start - 1);
                            else
                                _root = symbol.Substring(0, start);

                            // Month code 'Y' stands for a year-less contract, so its year is
                            // forced to 0 and no decade fix is applied.
                            _year = 'Y' == month ? (ushort)0 : symbolLen;
                            _month = month;
                            _type = TypeConstants.Future;

                            // A single year digit is widened to a full two-digit year in the
                            // current decade, then moved forward a decade if that year is already
                            // past. Example in 2024: "5" becomes 25, while "3" becomes 23 and then
                            // 33.
                            if(1 == i && month != 'Y')
                            {
                                _year += (ushort)(((DateTime.Today.Year % 100) / 10) * 10);

                                // A December contract dated one year before the current year is
                                // left in the past decade and not rolled forward, e.g. 'Z' with
                                // year 23 when the current year is 24.
                                if ('Z' != _month || (DateTime.Today.Year % 100) != (_year + 1))
                                {
                                    if ((DateTime.Today.Year % 100) > _year)
                                        _year += 10;
                                    else if((DateTime.Today.Year % 100) == _year)
                                    {
                                        // Same-year contracts roll forward only when the month
                                        // index (F = 1 ... Z = 12) is more than one month behind
                                        // today.
                                        ushort monthIdx = (ushort)("FGHJKMNQUVXZ".IndexOf(_month) + 1);
                                        if(monthIdx > 0)
                                        {
                                            if(monthIdx < DateTime.Today.Month - 1)
                                                _year += 10;
                                        }
                                    }
                                }

                                // see if we have to ajust for continuous expiration dates
                                string contSymbols = "ABCDEILOPRST";
                                // Continuous codes A..T map by position onto the month codes F..Z,
                                // and the year moves forward a decade. Because a single digit is
                                // required first, this applies only to one-digit years.
                                int pos = contSymbols.IndexOf(_month);
                                if((pos >= 0) && (pos < contSymbols.Length))
                                {
                                    _month = "FGHJKMNQUVXZ"[pos];
                                    _year += 10;    // zero is always 10 years from now
                                }
                            }
                        }
                    }
                }
                else if(start > 2 && Char.IsDigit(symbol[start - 2]) && symbol[0] != '$' && symbol[0] != '-')
                {
                    // Check for an option
                    bool isPut = false;
                    char cp = '\0';

                    c = symbol[start -= 1];

                    if (c >= 'P')
                    {
                        isPut = true;
                        cp = (char)(c - 'P');
                    }
                    else
                    {
                        cp = (char)(c - 'C');
                    }

                    // The digits before the call/put letter form the strike, read right to left,
                    // e.g. "ZCH5450C" gives strike 5450. stm is a uint, so a very long digit run
                    // can overflow without any check.
                    stm = (uint)symbol[start -= 1] - 0x30;

                    ushort i = 1;
                    for(ushort j = 1; j < (start - 1); j++)
                    {
                        c = symbol[start - j];

                        if(false == Char.IsDigit(c))
                            break;

                        stm += ((uint)(c - 0x30) * (uint)Math.Pow(10, j));
                        ++i;
                    }

                    if((start -= (ushort)(i - 1)) > 1)
                    {
                        month = symbol[start -= 1];
                        // Two layouts are accepted: a root of up to 2 characters directly before
                        // the month, or a '|' marker followed by a one-digit year and a month,
                        // with a root of up to about 5 characters.
                        if(start <= 2 || ('|' == month && start <= 6))
                        {
                            if('|' == month)
                            {
                                // In the '|' layout the year is a single raw digit, with no decade
                                // adjustment, unlike the future path.
                                _year = (ushort)(symbol[start -= 1] - 0x30);
                                _month = symbol[start -= 1];

                                if(start <= 2)
                                    _root = symbol.Substring(0, start);
                                else
                                    _root = symbol.Substring(0, Char.IsDigit(symbol[start - 2]) ? start - 1 : start);
                            }
                            else
                            {
                                _root = symbol.Substring(0, start);
                                // This is a full four-digit year (current year plus cp), while the
                                // '|' branch and futures keep short years.
                                _year = (ushort)(DateTime.Now.Year + cp);
                                _month = month;
                            }

                            _strike = stm;
                            _isPut = isPut;
                            _isCall = !isPut;
                            _type = TypeConstants.FutureOption;
                        }
                    }
                }
                // Check for an equity
                else
                {
                    bool hasNumbers = false;
                    if (symbol[0] != '$' && symbol[0] != '-')
                    {
                        // The loop body is empty; the condition stops at the first digit, so
                        // hasNumbers ends true when any digit is present. Names starting with '$'
                        // or '-' are never scanned and always count as having no digits.
                        for (int j = 0; (!hasNumbers) && j < symbol.Length; hasNumbers = Char.IsDigit(symbol[j]), ++j) ;
                    }

                    // If there are no numbers, must be an equity root
                    if(!hasNumbers)
                    {
                        _root = symbol;

                        if ('$' == symbol[0])
                            _type = TypeConstants.Index;
                        else if ('-' == symbol[0])
                            _type = TypeConstants.Sector;
                        else if ('^' == symbol[0])
                            _type = TypeConstants.Forex;
                        else if(5 == start && 'X' == symbol[start - 1])
                        {
                            if('X' == symbol[start - 2])
                                _type = TypeConstants.MMMutualFund;
                            else
                                _type = TypeConstants.MutualFund;
                        }
                        else
                            _type = TypeConstants.Stock;
                    }
                    // Check for an Entitlements code - root symbol with trailing numbers
                    else if (!Char.IsDigit(symbol[0]))
                    {
                        // A letter root followed by trailing digits is an entitlement code, kept
                        // whole as the root.
                        if(Char.IsDigit(symbol[start - 1]))
                        {
                            _root = _symbol;
                            _type = TypeConstants.CommodityCode;
                        }
                        // Add check to support EOD style Do not include the digit suffix for this commodity
                        else
                        {
                            if(symbol.Length > 2)
                            {
                                // Names with one or two characters after a dot are stocks; this
                                // returns early, and symbols of length 3 can only check the
                                // earlier position.
                                if(symbol[start - 2] == '.' || symbol[start - 3] == '.')
                                {
                                    _root = _symbol;
                                    _type = TypeConstants.Stock;
                                    return;
                                }
                            }
                            _type = TypeConstants.Invalid;
                        }
                    }
                    // Throw an error if starts with a number since this is an invalid symbol
                    else
                        _type = TypeConstants.Invalid;

                }
            }
            catch (Exception e)
            {
                // Every parse failure ends here, so callers see only the resulting fields, never
                // an exception.
                if (Connection.TraceErrors)
                    Trace.TraceError("Error processing symbol '{0}': {1}", symbol != null ? symbol : "NULL", e.Message);
            }
        }
        #endregion Helper Functions
    }
}
