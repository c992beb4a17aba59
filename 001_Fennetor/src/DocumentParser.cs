/*
 * Turns a byte buffer holding one table-definition statement into an EntryFileCache with one
 * ColumnInfo per column, filling in type, primary-key, not-null and default values. Parse decodes
 * the bytes into _chars, and then ParseCreateTable and the Parse* methods descend through the
 * grammar, all moving the one shared cursor _position forward. The low-level readers (ReadToken,
 * ReadSymbol, ReadChar, ReadParenthesized) each skip whitespace and comments first. The Unread*
 * helpers step the cursor back so a caller can peek at the next item. Most grammar methods return
 * BinaryState.On to go on and BinaryState.Off to stop the column loop.
 */
using System;
using System.Text;
using Fennetor.Core.Logging;

internal sealed class DocumentParser
{
    /// <summary>
    /// Kept for logging on failure and passed on to each EntryFileCache this parser creates.
    /// </summary>
    private readonly ITaskLogger _options;
    private readonly Encoding _encoding;
    /// <summary>
    /// Decoded text of the current buffer, indexed by _position.
    /// </summary>
    private char[] _chars;
    /// <summary>
    /// Single cursor shared by every reader; each Unread* method rewinds it by exactly what the
    /// matching read consumed.
    /// </summary>
    private int _position;
    /// <summary>
    /// Result under construction; the column-level methods look columns up in it by name, so it
    /// must be assigned before any column is parsed.
    /// </summary>
    private EntryFileCache _table;
    private string _sourceName;

    /// <summary>
    /// The constructor checks only the encoding; options and sourceName are stored as given.
    /// </summary>
    public DocumentParser(ITaskLogger options, Encoding encoding, string sourceName)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException();
        }
        _options = options;
        _encoding = encoding;
        _sourceName = sourceName;
    }

    /// <summary>
    /// A null buffer throws, and an empty one returns null without decoding. Otherwise the cursor
    /// is reset and the whole buffer is decoded at once, so one parser instance can be reused for
    /// several buffers in turn.
    /// </summary>
    public EntryFileCache Parse(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        if (data.Length == 0)
        {
            return null;
        }
        _position = 0;
        _chars = _encoding.GetChars(data);
        // Any exception from the readers, such as indexing past the end of _chars on truncated
        // text, is logged together with the full decoded text and then rethrown unchanged.
        try
        {
            return ParseCreateTable();
        }
        catch
        {
            ((IBasicLogger)_options).LogError(ProfileHelper.TransformText("", 8), new object[] { new string(_chars) });
            throw;
        }
    }

    /// <summary>
    /// The header keywords are matched case-insensitively against helper strings; a mismatch
    /// returns null before any table exists.
    /// </summary>
    private EntryFileCache ParseCreateTable()
    {
        string token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }
        // The second word is either the expected keyword or one of two alternatives, and an
        // alternative must be followed by one more required keyword.
        token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
        {
            if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase)
                && !token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }
            token = ReadToken();
            if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }
        }
        token = ReadToken();
        // An optional three-word group: when its first word matches, the next two are required and
        // the table name is read after them.
        if (token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }
            token = ReadToken();
            if (!token.Equals(ProfileHelper.TransformText("", 6), StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }
            token = ReadToken();
        }
        // A dot after the first name marks a qualified name; the part after the dot replaces the
        // qualifier, so "a.b" yields the table name "b".
        char symbol = ReadSymbol();
        if (symbol == '.')
        {
            token = ReadToken();
            symbol = ReadSymbol();
        }
        string tableName = StripQuotes(token);
        // The table is created before the '(' check, so when the list is missing _table is already
        // set but null is returned.
        _table = new EntryFileCache(_options, tableName, _sourceName);
        if (symbol != '(')
        {
            return null;
        }
        // The first entry is always treated as a column. Each later comma-separated entry is a
        // table constraint if its leading word is a constraint keyword and a column otherwise. The
        // loop stops at ')' or at any other non-comma symbol, or when a step returns Off, and the
        // table built so far is returned in both cases.
        BinaryState state = ParseColumnDefinition();
        while (state != BinaryState.Off && ReadSymbol() == ',')
        {
            token = ReadToken();
            if (IsTableConstraintKeyword(token))
            {
                state = ParseTableConstraint(token);
            }
            else
            {
                string columnName = StripQuotes(token);
                ParseColumn(columnName);
            }
        }
        return _table;
    }

    /// <summary>
    /// Reads the column name and strips its quotes before handing off to ParseColumn.
    /// </summary>
    private BinaryState ParseColumnDefinition()
    {
        string token = ReadToken();
        string columnName = StripQuotes(token);
        return ParseColumn(columnName);
    }

    /// <summary>
    /// The column is added before its type and constraints are read, because SetColumnType and the
    /// constraint handlers look it up by name in _table.
    /// </summary>
    private BinaryState ParseColumn(string columnName)
    {
        _table.AddColumn(new ColumnInfo(columnName));
        string token = ReadToken();
        BinaryState state;
        // A constraint keyword right after the name means the column has no declared type; the
        // token is pushed back so the constraint loop sees it again.
        if (IsColumnConstraintKeyword(token))
        {
            UnreadToken(token);
        }
        else
        {
            UnreadToken(token);
            state = ParseColumnType(columnName);
            if (state != BinaryState.On)
            {
                return state;
            }
        }
        bool more;
        // Constraints are parsed one after another until ParseColumnConstraint reports that no
        // constraint keyword follows, or until one of them fails.
        do
        {
            state = ParseColumnConstraint(columnName, out more);
        }
        while (more && state != BinaryState.Off);
        return state;
    }

    /// <summary>
    /// A type name may be followed by "(size)" or "(size, scale)"; both numbers are read only to
    /// move past them and are not stored. For example, "(10,2)" reads 10, then ',', then 2, then
    /// ')' and returns On, while "(10;" returns Off.
    /// </summary>
    private BinaryState ParseColumnType(string columnName)
    {
        string typeName = ReadTypeName();
        SetColumnType(columnName, typeName);
        char symbol = ReadSymbol();
        // No '(' follows, so the symbol is put back; when ReadSymbol returned '\0' nothing was
        // consumed and UnreadSymbol leaves the cursor alone.
        if (symbol != '(')
        {
            UnreadSymbol(symbol);
            return BinaryState.On;
        }
        double size = 0d;
        TryReadNumber(ref size);
        symbol = ReadSymbol();
        if (symbol == ')')
        {
            return BinaryState.On;
        }
        if (symbol != ',')
        {
            return BinaryState.Off;
        }
        double scale = 0d;
        TryReadNumber(ref scale);
        symbol = ReadSymbol();
        if (symbol == ')')
        {
            return BinaryState.On;
        }
        return BinaryState.Off;
    }

    /// <summary>
    /// ReadSymbol consumes a leading sign, or returns '\0' without consuming when a letter or digit
    /// follows. Any other symbol is put back and the method returns false. For example, "-12.5"
    /// collects '-', then "12", then ".5", and the string "-12.5" goes to DoubleParser.
    /// </summary>
    private bool TryReadNumber(ref double value)
    {
        char symbol = ReadSymbol();
        if (!IsSign(symbol) && !IsNullChar(symbol))
        {
            UnreadSymbol(symbol);
            return false;
        }
        SkipWhitespaceAndComments();
        var builder = new StringBuilder();
        if (IsSign(symbol))
        {
            builder.Append(symbol);
        }
        // Collects the integer digits and then, if a '.' follows, the '.' and the fraction digits.
        while (char.IsDigit(_chars[_position]))
        {
            builder.Append(_chars[_position++]);
        }
        if (_chars[_position].Equals('.'))
        {
            do
            {
                builder.Append(_chars[_position++]);
            }
            while (char.IsDigit(_chars[_position]));
        }
        return DoubleParser.TryParse(builder.ToString(), out value);
    }

    private static bool IsSign(char symbol)
    {
        if (!symbol.Equals('+'))
        {
            return symbol.Equals('-');
        }
        return true;
    }

    private static bool IsNullChar(char symbol)
    {
        return symbol.Equals('\0');
    }

    /// <summary>
    /// The opening character must be a key in IdentifierQuotes. The value keeps both the opening
    /// and the matching closing character taken from that map.
    /// </summary>
    private bool TryReadQuoted(ref string value)
    {
        SkipWhitespaceAndComments();
        var builder = new StringBuilder();
        char opening = _chars[_position];
        if (!SqlSyntaxConstants.IdentifierQuotes.ContainsKey(_chars[_position]))
        {
            // Nothing has been appended yet, so unreading the empty builder leaves the cursor
            // where it is.
            UnreadToken(builder.ToString());
            return false;
        }
        builder.Append(_chars[_position++]);
        while (_position < _chars.Length && !SqlSyntaxConstants.IdentifierQuotes[opening].Equals(_chars[_position]))
        {
            builder.Append(_chars[_position++]);
        }
        builder.Append(_chars[_position++]);
        value = builder.ToString();
        return true;
    }

    /// <summary>
    /// A token that is not a constraint keyword ends the column's constraint list: it is pushed
    /// back for the caller, and more=false stops ParseColumn's loop with On.
    /// </summary>
    private BinaryState ParseColumnConstraint(string columnName, out bool more)
    {
        string token = ReadToken();
        if (!IsColumnConstraintKeyword(token))
        {
            UnreadToken(token);
            more = false;
            return BinaryState.On;
        }
        // This keyword is followed by a type token that replaces the column's type; if that token
        // is empty (a symbol or a digit comes next) the column fails with Off.
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (string.IsNullOrEmpty(token))
            {
                more = false;
                return BinaryState.Off;
            }
            SetColumnType(columnName, token);
            token = ReadToken();
        }
        // From here on the loop in ParseColumn continues after this constraint, unless the
        // returned state is Off.
        more = true;
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            // This branch marks the column as both primary key and not-null before checking the
            // rest of the clause.
            ColumnInfo column = _table[columnName];
            column.IsPrimaryKey = true;
            column.IsNotNull = true;
            return ParsePrimaryKeyClause();
        }
        // Either of these two keywords marks the column not-null.
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            _table[columnName].IsNotNull = true;
            return ParseNotNullClause();
        }
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseUniqueClause();
        }
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseCheckClause();
        }
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseDefaultValue(columnName);
        }
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseCollateClause();
        }
        // This keyword ends the constraint on its own, with no further tokens.
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.On;
        }
        // This branch registers the column with the table as an auto column before reading its
        // parenthesized expression.
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            _table.RegisterAutoColumn(columnName);
            return ParseGeneratedExpression();
        }
        if (token.Equals(ProfileHelper.TransformText("", 8), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseGeneratedClause();
        }
        // No other keyword matched, so the token is pushed back and read again by
        // ParseReferencesClause as its required leading keyword.
        UnreadToken(token);
        return ParseReferencesClause();
    }

    /// <summary>
    /// One keyword is required. After it comes an optional one of two words, then an optional
    /// conflict clause, then an optional trailing word. Each optional token that does not match is
    /// pushed back.
    /// </summary>
    private BinaryState ParsePrimaryKeyClause()
    {
        string token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 4), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 4), StringComparison.InvariantCultureIgnoreCase)
            && !token.Equals(ProfileHelper.TransformText("", 4), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
        }
        ParseConflictClause();
        token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 4), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
        }
        return BinaryState.On;
    }

    /// <summary>
    /// Requires one more keyword after the one already matched, then allows an optional conflict
    /// clause.
    /// </summary>
    private BinaryState ParseNotNullClause()
    {
        if (!ReadToken().Equals(ProfileHelper.TransformText("", 14), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        return ParseConflictClause();
    }

    private BinaryState ParseUniqueClause()
    {
        return ParseConflictClause();
    }

    /// <summary>
    /// The parenthesized expression is read only to move past it; a missing '(' gives Off.
    /// </summary>
    private BinaryState ParseCheckClause()
    {
        if (ReadParenthesized() == null)
        {
            return BinaryState.Off;
        }
        return BinaryState.On;
    }

    /// <summary>
    /// Two required keywords are followed by the same parenthesized expression that the auto-column
    /// branch reads.
    /// </summary>
    private BinaryState ParseGeneratedClause()
    {
        if (!ReadToken().Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        if (!ReadToken().Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        return ParseGeneratedExpression();
    }

    /// <summary>
    /// After the expression, an optional one of two words is consumed; any other token is pushed
    /// back.
    /// </summary>
    private BinaryState ParseGeneratedExpression()
    {
        if (ReadParenthesized() == null)
        {
            return BinaryState.Off;
        }
        string token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 12), StringComparison.InvariantCultureIgnoreCase)
            && !token.Equals(ProfileHelper.TransformText("", 12), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
        }
        return BinaryState.On;
    }

    /// <summary>
    /// The candidates are tried in order: four keywords that each map to a fixed helper string,
    /// then any non-empty word token stored as is, then a number stored as a double, then a quoted
    /// value, and finally the inner text of a parenthesized expression. ReadParenthesized returns
    /// null when no '(' follows, so DefaultValue can end up null.
    /// </summary>
    private BinaryState ParseDefaultValue(string columnName)
    {
        string token = ReadToken();
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            _table[columnName].DefaultValue = ProfileHelper.TransformText("", 0);
            return BinaryState.On;
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            _table[columnName].DefaultValue = ProfileHelper.TransformText("", 0);
            return BinaryState.On;
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            _table[columnName].DefaultValue = ProfileHelper.TransformText("", 0);
            return BinaryState.On;
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            _table[columnName].DefaultValue = ProfileHelper.TransformText("", 0);
            return BinaryState.On;
        }
        // ReadToken returns an empty string when a digit, sign or other symbol comes next and
        // consumes nothing, which is what lets the number, quoted and parenthesized forms be tried
        // after it.
        if (!string.IsNullOrEmpty(token))
        {
            _table[columnName].DefaultValue = token;
            return BinaryState.On;
        }
        double number = 0d;
        if (TryReadNumber(ref number))
        {
            _table[columnName].DefaultValue = number;
            return BinaryState.On;
        }
        string text = string.Empty;
        if (TryReadQuoted(ref text))
        {
            _table[columnName].DefaultValue = text;
            return BinaryState.On;
        }
        _table[columnName].DefaultValue = ReadParenthesized();
        return BinaryState.On;
    }

    /// <summary>
    /// The name after this keyword is consumed and discarded.
    /// </summary>
    private BinaryState ParseCollateClause()
    {
        ReadToken();
        return BinaryState.On;
    }

    /// <summary>
    /// Requires a leading keyword and a referenced table name, then an optional parenthesized list
    /// of names. The names are read only to move past them, and an unbalanced list gives Off.
    /// </summary>
    private BinaryState ParseReferencesClause()
    {
        string token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        ReadToken();
        char symbol = ReadSymbol();
        if (symbol == '(')
        {
            do
            {
                ReadToken();
                symbol = ReadSymbol();
            }
            while (symbol == ',');
            if (symbol != ')')
            {
                return BinaryState.Off;
            }
        }
        else
        {
            UnreadSymbol(symbol);
        }
        // Any number of action clauses may follow, each introduced by one of two keywords and
        // handed to ParseForeignKeyAction.
        token = ReadToken();
        while (token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            ParseForeignKeyAction(token);
            token = ReadToken();
        }
        if (!token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            && !token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
        }
        // The remaining checks handle the optional trailing words after the action clauses; a
        // token that matches none of them is pushed back and the clause still succeeds.
        if (token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
            {
                return ParseConflictClause();
            }
            if (!token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
            {
                return BinaryState.Off;
            }
        }
        if (!token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
            return BinaryState.On;
        }
        if (token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.On;
        }
        return BinaryState.Off;
    }

    /// <summary>
    /// One keyword form consumes a single following name. The other requires one of two words and
    /// then an action of one or two words; any other sequence gives Off.
    /// </summary>
    private BinaryState ParseForeignKeyAction(string token)
    {
        if (token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            ReadToken();
            return BinaryState.On;
        }
        if (!token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase)
            && !token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        token = ReadToken();
        if (token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase)
                || token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
            {
                return BinaryState.On;
            }
            return BinaryState.Off;
        }
        if (token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
            {
                return BinaryState.On;
            }
            return BinaryState.Off;
        }
        if (!token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        if (!token.Equals(ProfileHelper.TransformText("", 16), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.On;
        }
        return BinaryState.Off;
    }

    /// <summary>
    /// The clause is optional: without its first keyword the token is pushed back and the result is
    /// On. Once that keyword is seen, the second keyword and a word accepted by
    /// IsConflictResolution are both required.
    /// </summary>
    private BinaryState ParseConflictClause()
    {
        string token = ReadToken();
        if (!token.Equals(ProfileHelper.TransformText("", 15), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(token);
            return BinaryState.On;
        }
        if (!ReadToken().Equals(ProfileHelper.TransformText("", 15), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        if (IsConflictResolution(ReadToken()))
        {
            return BinaryState.On;
        }
        return BinaryState.Off;
    }

    /// <summary>
    /// ParseCreateTable only calls this for tokens that already pass IsTableConstraintKeyword, so
    /// the first guard matters only for other callers.
    /// </summary>
    private BinaryState ParseTableConstraint(string token)
    {
        if (!IsTableConstraintKeyword(token))
        {
            UnreadToken(token);
            return BinaryState.On;
        }
        // An optional leading keyword carries a constraint name; the name is discarded and the
        // word after it becomes the token to dispatch on.
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            ReadToken();
            token = ReadToken();
        }
        // The two-word form marks the listed columns as primary key; the single-word form at the
        // next check reads the same list without changing the flags.
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            token = ReadToken();
            if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
            {
                return ParseKeyColumnList(true);
            }
            return BinaryState.Off;
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseKeyColumnList(false);
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            return SkipCheckExpression();
        }
        if (token.Equals(ProfileHelper.TransformText("", 0), StringComparison.InvariantCultureIgnoreCase))
        {
            return ParseForeignKeyConstraint();
        }
        return BinaryState.Off;
    }

    /// <summary>
    /// The discarded ReadToken consumes nothing when '(' comes next, because ReadToken stops at a
    /// symbol and returns an empty string.
    /// </summary>
    private BinaryState ParseKeyColumnList(bool isPrimaryKey)
    {
        ReadToken();
        char symbol = ReadSymbol();
        if (symbol != '(')
        {
            return BinaryState.Off;
        }
        do
        {
            ColumnInfo column = ReadIndexedColumn();
            // The flag is combined with OR, so a list read with isPrimaryKey false never clears a
            // primary key set by an earlier constraint.
            column.IsPrimaryKey = column.IsPrimaryKey | isPrimaryKey;
            symbol = ReadSymbol();
        }
        while (symbol == ',');
        if (symbol != ')')
        {
            return BinaryState.Off;
        }
        return ParseConflictClause();
    }

    /// <summary>
    /// Reads a column name and resolves it through the table indexer. When one of the optional
    /// words follows the name, it is consumed; when the first of them is followed by a further
    /// name, that name is consumed as well.
    /// </summary>
    private ColumnInfo ReadIndexedColumn()
    {
        string token = ReadToken();
        string columnName = StripQuotes(token);
        string next = ReadToken();
        if (next.Equals(ProfileHelper.TransformText("", 10), StringComparison.InvariantCultureIgnoreCase))
        {
            ReadToken();
        }
        if (!next.Equals(ProfileHelper.TransformText("", 10), StringComparison.InvariantCultureIgnoreCase)
            && !next.Equals(ProfileHelper.TransformText("", 10), StringComparison.InvariantCultureIgnoreCase))
        {
            UnreadToken(next);
        }
        return _table[columnName];
    }

    /// <summary>
    /// Requires a keyword and a parenthesized column list, whose names are read and discarded, and
    /// then hands off to the same clause that column constraints use.
    /// </summary>
    private BinaryState ParseForeignKeyConstraint()
    {
        if (!ReadToken().Equals(ProfileHelper.TransformText("", 18), StringComparison.InvariantCultureIgnoreCase))
        {
            return BinaryState.Off;
        }
        char symbol = ReadSymbol();
        if (symbol != '(')
        {
            return BinaryState.Off;
        }
        do
        {
            ReadToken();
            symbol = ReadSymbol();
        }
        while (symbol == ',');
        if (symbol != ')')
        {
            return BinaryState.Off;
        }
        return ParseReferencesClause();
    }

    /// <summary>
    /// ReadChar consumes the first character even when it is not '(' and Off is returned. Inside,
    /// only parentheses are counted, so for "(a&gt;(b))" the depth goes 1, 2, 1, 0 and the cursor
    /// ends just past the last ')'.
    /// </summary>
    private BinaryState SkipCheckExpression()
    {
        char symbol = ReadChar();
        if (symbol != '(')
        {
            return BinaryState.Off;
        }
        int depth = 1;
        while (_position < _chars.Length && depth > 0)
        {
            symbol = ReadChar();
            if (symbol == '(')
            {
                depth++;
            }
            else if (symbol == ')')
            {
                depth--;
            }
        }
        return BinaryState.On;
    }

    /// <summary>
    /// Bounds-checked read: gives '\0' and false for any index outside the array, so ReadToken can
    /// stop at the end of the text instead of throwing.
    /// </summary>
    private static bool TryGetChar(char[] chars, int index, out char value)
    {
        if (index >= 0 && index < chars.Length)
        {
            value = chars[index];
            return true;
        }
        value = '\0';
        return false;
    }

    /// <summary>
    /// Unquoted tokens are runs of letters, digits and '_'. Quoted tokens run up to the closing
    /// character that IdentifierQuotes maps from the opener and keep both quote characters. For
    /// example, "  name_1," returns "name_1" and leaves the cursor on the ','.
    /// </summary>
    private string ReadToken()
    {
        SkipWhitespaceAndComments();
        bool quoted = false;
        var builder = new StringBuilder();
        char opening = '\0';
        char current;
        if (!TryGetChar(_chars, _position, out current))
        {
            return builder.ToString();
        }
        if (SqlSyntaxConstants.IdentifierQuotes.ContainsKey(current))
        {
            quoted = true;
            opening = current;
            builder.Append(current);
            _position++;
        }
        // An unquoted token may not start with a digit: an empty string is returned and nothing is
        // consumed, which leaves the digits for TryReadNumber.
        if (TryGetChar(_chars, _position, out current) && char.IsDigit(current) && !quoted)
        {
            return builder.ToString();
        }
        while (TryGetChar(_chars, _position, out current))
        {
            if (quoted)
            {
                char closing = SqlSyntaxConstants.IdentifierQuotes[opening];
                if (closing.Equals(current))
                {
                    break;
                }
            }
            else if (!char.IsLetterOrDigit(current) && current != '_')
            {
                break;
            }
            builder.Append(current);
            _position++;
        }
        // Appends the closing quote when one was found before the end of the text.
        if (quoted && TryGetChar(_chars, _position, out current))
        {
            builder.Append(current);
            _position++;
        }
        return builder.ToString();
    }

    /// <summary>
    /// Joins consecutive word tokens with a helper separator until a constraint keyword or an empty
    /// token appears. That stopping token is pushed back, so a '(' for the size or a ',' after the
    /// type stays in place.
    /// </summary>
    private string ReadTypeName()
    {
        string token = ReadToken();
        string typeName = token;
        token = ReadToken();
        while (!IsColumnConstraintKeyword(token) && !token.Equals(string.Empty))
        {
            typeName = typeName + ProfileHelper.TransformText("", 0) + token;
            token = ReadToken();
        }
        UnreadToken(token);
        return typeName;
    }

    /// <summary>
    /// Stepping back by the token length lands on the token's first character, because ReadToken
    /// skips whitespace before reading and a token's characters are contiguous. An empty token
    /// leaves the cursor unchanged.
    /// </summary>
    private void UnreadToken(string token)
    {
        _position -= token.Length;
    }

    private void UnreadSymbol(char symbol)
    {
        if (symbol != '\0')
        {
            _position--;
        }
    }

    /// <summary>
    /// Returns '\0' without consuming when a letter or digit comes next; any other character is
    /// consumed and returned, so callers must UnreadSymbol anything they do not use.
    /// </summary>
    private char ReadSymbol()
    {
        SkipWhitespaceAndComments();
        if (char.IsLetterOrDigit(_chars[_position]))
        {
            return '\0';
        }
        return _chars[_position++];
    }

    private char ReadChar()
    {
        SkipWhitespaceAndComments();
        return _chars[_position++];
    }

    /// <summary>
    /// Loops until none of the skippable forms applies, because one comment can be followed by
    /// whitespace or by another comment.
    /// </summary>
    private void SkipWhitespaceAndComments()
    {
        while (true)
        {
            if (_position < _chars.Length && char.IsWhiteSpace(_chars[_position]))
            {
                _position++;
                continue;
            }
            // A line comment starts with "--" or "//"; the scan stops on the '\n', which the next
            // pass then skips as whitespace.
            if (_position < _chars.Length - 1
                && ((_chars[_position].Equals('-') && _chars[_position + 1].Equals('-'))
                    || (_chars[_position].Equals('/') && _chars[_position + 1].Equals('/'))))
            {
                do
                {
                    _position++;
                }
                while (_position < _chars.Length && !_chars[_position].Equals('\n'));
                continue;
            }
            // From a '{' the cursor moves up to the next '}'.
            if (_position < _chars.Length && _chars[_position].Equals('{'))
            {
                while (_position < _chars.Length && !_chars[_position].Equals('}'))
                {
                    _position++;
                }
                continue;
            }
            // A block delimited by a two-character helper string: the scan moves one character at
            // a time until the same pair appears again, then steps two characters past its start.
            if (_position < _chars.Length - 1
                && new string(new[] { _chars[_position], _chars[_position + 1] }).Equals(ProfileHelper.TransformText("", 8)))
            {
                string pair = string.Empty;
                while (!pair.Equals(ProfileHelper.TransformText("", 8)) && _position < _chars.Length - 2)
                {
                    _position++;
                    pair = new string(new[] { _chars[_position], _chars[_position + 1] });
                }
                _position += 2;
                continue;
            }
            return;
        }
    }

    /// <summary>
    /// Returns the text between the outer parentheses with nested ones kept, so "(1+(2))" yields
    /// "1+(2)". The last character appended is the closing ')', and it is dropped by shortening the
    /// builder. If any symbol other than '(' comes next, that symbol is consumed and null is
    /// returned.
    /// </summary>
    private string ReadParenthesized()
    {
        int depth = 0;
        char symbol = ReadSymbol();
        if (!symbol.Equals('('))
        {
            return null;
        }
        depth++;
        var builder = new StringBuilder();
        while (depth > 0)
        {
            symbol = _chars[_position++];
            builder.Append(symbol);
            if (symbol.Equals('('))
            {
                depth++;
            }
            else if (symbol.Equals(')'))
            {
                depth--;
            }
        }
        builder.Length--;
        return builder.ToString();
    }

    /// <summary>
    /// Decides whether a comma-separated entry in the table body starts a table constraint rather
    /// than a column.
    /// </summary>
    private static bool IsTableConstraintKeyword(string token)
    {
        return token.Equals(ProfileHelper.TransformText("", 9), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 9), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 9), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 9), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 9), StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Marks where a column's type name ends and where its constraint list begins and ends; it is
    /// used by ParseColumn, ReadTypeName and ParseColumnConstraint.
    /// </summary>
    private static bool IsColumnConstraintKeyword(string token)
    {
        return token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 7), StringComparison.InvariantCultureIgnoreCase);
    }

    private static bool IsConflictResolution(string token)
    {
        return token.Equals(ProfileHelper.TransformText("", 19), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 19), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 19), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 19), StringComparison.InvariantCultureIgnoreCase)
            || token.Equals(ProfileHelper.TransformText("", 19), StringComparison.InvariantCultureIgnoreCase);
    }

    private void SetColumnType(string columnName, string typeName)
    {
        _table[columnName].Type = ResolveType(typeName);
    }

    /// <summary>
    /// Quotes are stripped before the lookup in TypeNameMap; a type name that is not in the map,
    /// including an empty one, resolves to byte[].
    /// </summary>
    private Type ResolveType(string typeName)
    {
        string key = StripQuotes(typeName);
        if (SqlSyntaxConstants.TypeNameMap.ContainsKey(key))
        {
            return SqlSyntaxConstants.TypeNameMap[key];
        }
        return typeof(byte[]);
    }

    /// <summary>
    /// When the first character is a key of IdentifierQuotes, both the first and the last character
    /// are dropped; null and empty values are returned unchanged.
    /// </summary>
    private string StripQuotes(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        if (!SqlSyntaxConstants.IdentifierQuotes.ContainsKey(value[0]))
        {
            return value;
        }
        return value.Substring(1, value.Length - 2);
    }
}
