"""T-SQL -> SQLite rewriter of the SQL Server stand-in (see server.py).

The rewriter is table-driven: RULES lists the token-level rewrites in the order they run, and
FUNCTION_RENAMES maps T-SQL function names to the SQLite (or registered) function that replaces them.
To teach the stand-in a new construct, add a rule function (tokens, ctx) -> tokens and list it in RULES.
A statement that still fails in SQLite is reported as an error with its text in the log, never answered
with made-up rows.
"""

import re

TOKEN = re.compile(r"""
 (?P<ws>\s+)
|(?P<comment>--[^\n]*|/\*.*?\*/)
|(?P<str>[Nn]?'(?:[^']|'')*')
|(?P<bracket>\[(?:[^\]]|\]\])*\])
|(?P<dquote>"(?:[^"]|"")*")
|(?P<hex>0[xX][0-9A-Fa-f]*)
|(?P<num>(?:\d+\.?\d*|\.\d+)(?:[eE][+-]?\d+)?)
|(?P<var>@@?[A-Za-z_][\w@$#]*)
|(?P<word>[A-Za-z_#][\w@$#]*)
|(?P<op>::|<>|!=|>=|<=|\|\||[-+*/%=<>&|^~(),.;!{}])
""", re.S | re.X)

#: T-SQL function name -> SQLite or registered function name.
FUNCTION_RENAMES = {
    'isnull': 'ifnull',
    'scope_identity': 'last_insert_rowid',
    'getutcdate': 'getdate',
    'sysdatetime': 'getdate',
    'current_timestamp': 'getdate()',
}

#: Types whose values the stand-in converts (sqlite3 converters); a CAST to one of them keeps the type.
TYPED = {'bit', 'tinyint', 'smallint', 'int', 'bigint', 'decimal', 'numeric', 'money', 'smallmoney',
         'float', 'real', 'datetime', 'smalldatetime', 'datetime2', 'date', 'time', 'uniqueidentifier'}

#: Types whose CAST makes a string (so `+` beside it concatenates).
CHAR_TYPES = {'char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext', 'sysname'}

IDENT_KINDS = ('word', 'bracket', 'dquote')


class Tok(object):
    """One token: kind (see TOKEN) and text."""
    __slots__ = ('kind', 'text')

    def __init__(self, kind, text):
        self.kind = kind
        self.text = text

    @property
    def low(self):
        return self.text.lower()


def tokenize(sql, keep_ws=False):
    """Splits T-SQL into tokens; comments (and whitespace unless keep_ws) are dropped."""
    out = []
    pos = 0
    while pos < len(sql):
        m = TOKEN.match(sql, pos)
        if not m:
            out.append(Tok('op', sql[pos]))
            pos += 1
            continue
        pos = m.end()
        if m.lastgroup == 'comment' or (m.lastgroup == 'ws' and not keep_ws):
            continue
        out.append(Tok(m.lastgroup, m.group()))
    return out


def ident(tok):
    """The identifier a token names ([x], "x" or x), or None."""
    if tok is None:
        return None
    if tok.kind == 'word':
        return tok.text
    if tok.kind == 'bracket':
        return tok.text[1:-1].replace(']]', ']')
    if tok.kind == 'dquote':
        return tok.text[1:-1].replace('""', '"')
    return None


def quoted(name):
    return Tok('dquote', '"' + name.replace('"', '""') + '"')


def string_value(tok):
    """The value of a string literal token ('x' or N'x')."""
    text = tok.text[1:] if tok.text[0] in 'Nn' else tok.text
    return text[1:-1].replace("''", "'")


def close_paren(toks, i):
    """Index of the ')' that matches the '(' at i."""
    depth = 0
    for j in range(i, len(toks)):
        if toks[j].text == '(':
            depth += 1
        elif toks[j].text == ')':
            depth -= 1
            if depth == 0:
                return j
    return len(toks) - 1


def split_top(toks, sep=','):
    """Splits tokens at top-level separators."""
    parts, cur, depth = [], [], 0
    for t in toks:
        if t.text == '(':
            depth += 1
        elif t.text == ')':
            depth -= 1
        if depth == 0 and t.text == sep:
            parts.append(cur)
            cur = []
        else:
            cur.append(t)
    parts.append(cur)
    return parts


def join(toks):
    return ' '.join(t.text for t in toks)


def split_batches(script):
    """Splits a script at GO lines."""
    return [b for b in re.split(r'(?im)^\s*GO\s*;?\s*$', script) if b.strip()]


MODULE_START = re.compile(r'^\s*(?:CREATE|ALTER)\s+(?:OR\s+ALTER\s+)?(?:PROC|PROCEDURE|FUNCTION|TRIGGER|VIEW)\b', re.I)


def split_statements(batch):
    """Splits a batch at top-level ';'. A CREATE VIEW/PROCEDURE/FUNCTION/TRIGGER takes the rest of its batch."""
    stripped = re.sub(r'^(\s|--[^\n]*\n|/\*.*?\*/)*', '', batch, flags=re.S)
    if MODULE_START.match(stripped):
        return [stripped.rstrip().rstrip(';').rstrip()]
    out, start, depth, pos = [], 0, 0, 0
    while pos < len(batch):
        m = TOKEN.match(batch, pos)
        text = m.group() if m else batch[pos]
        if text == '(':
            depth += 1
        elif text == ')':
            depth -= 1
        elif text == ';' and depth <= 0:
            out.append(batch[start:pos])
            start = pos + 1
        pos = m.end() if m else pos + 1
    out.append(batch[start:])
    return [s.strip() for s in out if tokenize(s)]


def parse_name(toks, i):
    """Reads a dotted name at i; returns (parts, next index). Empty parts (a..b) are None."""
    parts = [ident(toks[i])] if i < len(toks) and toks[i].kind in IDENT_KINDS else [None]
    j = i + 1 if parts[0] is not None else i
    while j < len(toks) and toks[j].text == '.':
        if j + 1 < len(toks) and toks[j + 1].kind in IDENT_KINDS:
            parts.append(ident(toks[j + 1]))
            j += 2
        else:
            parts.append(None)
            j += 1
    return parts, j


# ---------------------------------------------------------------------------------------------------
# Rules: each takes (tokens, ctx) and returns tokens. ctx offers current (database name), is_db(name),
# attach(db, schema) -> alias, and server_level(name).
# ---------------------------------------------------------------------------------------------------

def rule_nstring(toks, ctx):
    """N'..' -> '..'."""
    for t in toks:
        if t.kind == 'str' and t.text[0] in 'Nn':
            t.text = t.text[1:]
    return toks


def rule_hex(toks, ctx):
    """0x.. -> X'..' (a blob), or an integer beside bitwise operators (status & 0x100000)."""
    bitwise = any(t.text in ('&', '|', '^') for t in toks)
    for i, t in enumerate(toks):
        if t.kind == 'hex':
            prev = toks[i - 1].low if i else ''
            if prev in ('&', '|', '^') or (bitwise and prev == 'when'):
                t.kind, t.text = 'num', str(int(t.text[2:] or '0', 16))
            else:
                digits = t.text[2:]
                t.kind, t.text = 'str', "X'" + ('0' if len(digits) % 2 else '') + digits + "'"
    return toks


def rule_globals(toks, ctx):
    """@@name -> _global('name')."""
    out = []
    for t in toks:
        if t.kind == 'var' and t.text.startswith('@@'):
            out += [Tok('word', '_global'), Tok('op', '('), Tok('str', "'" + t.text[2:].lower() + "'"), Tok('op', ')')]
        else:
            out.append(t)
    return out


def rule_tostring(toks, ctx):
    """o.[c].ToString() -> CAST(o.[c] AS TEXT)."""
    i = 0
    while i < len(toks):
        if (toks[i].low == 'tostring' and i >= 2 and toks[i - 1].text == '.' and i + 2 < len(toks)
                and toks[i + 1].text == '(' and toks[i + 2].text == ')'):
            start = i - 2
            while start >= 2 and toks[start - 1].text == '.' and toks[start - 2].kind in IDENT_KINDS:
                start -= 2
            expr = toks[start:i - 1]
            toks[start:i + 3] = [Tok('word', 'CAST'), Tok('op', '(')] + expr + [Tok('word', 'AS'), Tok('word', 'TEXT'), Tok('op', ')')]
            i = start
        i += 1
    return toks


def rule_listext(toks, ctx):
    """::fn_listextendedproperty(a0, .., a6) -> a subquery over sys.xp_rows."""
    i = 0
    while i < len(toks):
        if toks[i].low == 'fn_listextendedproperty' and i + 1 < len(toks) and toks[i + 1].text == '(':
            start = i
            while start >= 1 and (toks[start - 1].text in ('::', '.') or (toks[start - 1].low == 'sys' and start >= 1)):
                start -= 1
            end = close_paren(toks, i + 1)
            args = []
            for a in split_top(toks[i + 2:end]):
                args.append([Tok('word', 'NULL')] if not a or (len(a) == 1 and a[0].low in ('default', 'null')) else a)
            while len(args) < 7:
                args.append([Tok('word', 'NULL')])
            sub = tokenize("( SELECT objtype , objname , name , value FROM sys.xp_rows WHERE _xp_match ( name , "
                           "level0type , level0name , level1type , level1name , level2type , level2name")
            for a in args[:7]:
                sub += [Tok('op', ',')] + a
            sub += [Tok('op', ')'), Tok('op', ')')]
            toks[start:end + 1] = sub
            i = start + len(sub)
        else:
            i += 1
    return toks


def rule_names(toks, ctx):
    """Drops server and database parts of multipart names, `dbo.` and empty schemas; another database's
    objects are read through an attached alias."""
    out = []
    i = 0
    while i < len(toks):
        t = toks[i]
        if t.kind not in IDENT_KINDS or (out and out[-1].text == '.'):
            out.append(t)
            i += 1
            continue
        parts, j = parse_name(toks, i)
        if len(parts) == 1:
            out.append(t)
            i += 1
            continue
        if len(parts) >= 4:
            parts = parts[-3:]
        if len(parts) == 3:
            db = parts[0]
            if db is None or ctx.is_db(db):
                schema = parts[1] or 'dbo'
                if db is None or db.lower() == ctx.current.lower() or ctx.server_level(parts[2]):
                    parts = [schema, parts[2]]
                else:
                    out += [quoted(ctx.attach(db, schema)), Tok('op', '.'), quoted(parts[2])]
                    i = j
                    continue
        if parts[0] is None or parts[0].lower() == 'dbo':
            parts = parts[1:]
        for k, p in enumerate(parts):
            if k:
                out.append(Tok('op', '.'))
            out.append(quoted(p) if p is not None else Tok('word', ''))
        i = j
    return out


def rule_convert(toks, ctx):
    """CONVERT(type, expr[, style]) -> CAST(expr AS type)."""
    i = 0
    while i < len(toks):
        if toks[i].low == 'convert' and i + 1 < len(toks) and toks[i + 1].text == '(':
            end = close_paren(toks, i + 1)
            args = split_top(toks[i + 2:end])
            if len(args) >= 2:
                toks[i:end + 1] = [Tok('word', 'CAST'), Tok('op', '(')] + args[1] + [Tok('word', 'AS')] + args[0] + [Tok('op', ')')]
        i += 1
    return toks


def rule_functions(toks, ctx):
    """Renames functions by FUNCTION_RENAMES."""
    for i, t in enumerate(toks):
        if t.kind == 'word' and t.low in FUNCTION_RENAMES:
            nxt = toks[i + 1].text if i + 1 < len(toks) else ''
            if nxt == '(' or t.low == 'current_timestamp':
                t.text = FUNCTION_RENAMES[t.low]
    return toks


def rule_max(toks, ctx):
    """(max) -> (-1) in type names."""
    for i in range(1, len(toks) - 1):
        if toks[i].low == 'max' and toks[i - 1].text == '(' and toks[i + 1].text == ')':
            toks[i] = Tok('num', '-1')
    return toks


def rule_top(toks, ctx):
    """SELECT [DISTINCT] TOP n ... -> SELECT ... LIMIT n (at the end of that SELECT's scope)."""
    i = 0
    while i < len(toks):
        if toks[i].low == 'top' and i >= 1 and toks[i - 1].low in ('select', 'distinct', 'all'):
            if toks[i + 1].text == '(':
                end = close_paren(toks, i + 1)
                count = toks[i + 1:end + 1]
            else:
                end = i + 1
                count = [toks[i + 1]]
            drop = end + 1
            if drop < len(toks) and toks[drop].low == 'percent':
                drop += 1
            depth, k = 0, drop
            while k < len(toks):
                if toks[k].text == '(':
                    depth += 1
                elif toks[k].text == ')':
                    if depth == 0:
                        break
                    depth -= 1
                k += 1
            toks[k:k] = [Tok('word', 'LIMIT')] + count
            del toks[i:drop]
        i += 1
    return toks


def _cast_type(expr):
    """The type of an expression that is a whole CAST(.. AS type), else None."""
    if len(expr) >= 6 and expr[0].low == 'cast' and expr[1].text == '(' and close_paren(expr, 1) == len(expr) - 1:
        depth = 0
        for k in range(2, len(expr) - 1):
            if expr[k].text == '(':
                depth += 1
            elif expr[k].text == ')':
                depth -= 1
            elif depth == 0 and expr[k].low == 'as':
                return expr[k + 1].low if k + 1 < len(expr) else None
    return None


def rule_select_list(toks, ctx):
    """In the first top-level select list: 'alias' = expr -> expr AS alias; a CAST to a converted type keeps
    its type (sqlite3 column-name marker); records the column names SQL Server would send (unnamed
    expressions get an empty name) in ctx.names."""
    ctx.names = None
    depth = 0
    for s, t in enumerate(toks):
        if t.text == '(':
            depth += 1
        elif t.text == ')':
            depth -= 1
        elif depth == 0 and t.low == 'select':
            break
    else:
        return toks
    e, depth = s + 1, 0
    while e < len(toks):
        if toks[e].text == '(':
            depth += 1
        elif toks[e].text == ')':
            depth -= 1
        elif depth == 0 and toks[e].low in ('from', 'into', 'where', 'union', 'order', 'group', 'having', 'limit', 'except', 'intersect'):
            break
        e += 1
    head = [t for t in toks[s + 1:e] if t.low in ('distinct', 'all')]
    items = split_top(toks[s + 1 + len(head):e])
    names, new = [], []
    for item in items:
        alias = None
        if len(item) >= 3 and item[1].text == '=' and item[0].kind in ('str', 'word', 'bracket', 'dquote'):
            alias = string_value(item[0]) if item[0].kind == 'str' else ident(item[0])
            item = item[2:]
        elif len(item) >= 3 and item[-2].low == 'as':
            alias = string_value(item[-1]) if item[-1].kind == 'str' else ident(item[-1])
            item = item[:-2]
        elif (len(item) >= 2 and (item[-2].kind != 'op' or item[-2].text == ')')
              and (item[-1].kind in ('bracket', 'dquote', 'str') or (item[-1].kind == 'word' and item[-1].low not in ('end', 'null')))):
            alias = string_value(item[-1]) if item[-1].kind == 'str' else ident(item[-1])
            item = item[:-1]
        if any(t.text == '*' for t in item) and len(item) <= 3 and alias is None:
            names = None
        elif names is not None:
            if alias is not None:
                names.append(alias)
            elif all(t.kind in IDENT_KINDS or t.text == '.' for t in item):
                names.append(ident(item[-1]))
            else:
                names.append('')
        ctype = _cast_type(item)
        if ctype in TYPED:
            item = item + [Tok('word', 'AS'), quoted((alias or '') + ' [' + ctype + ']')]
        elif alias is not None:
            item = item + [Tok('word', 'AS'), quoted(alias)]
        if new:
            new.append(Tok('op', ','))
        new += item
    ctx.names = names
    toks[s + 1 + len(head):e] = new
    return toks


def _is_text(toks, i, step):
    """Whether the operand beside a '+' at i (step -1: left, +1: right) is a string."""
    j = i + step
    if j < 0 or j >= len(toks):
        return False
    if toks[j].kind == 'str' and not toks[j].text.startswith("X'"):
        return True
    if step < 0 and toks[j].text == ')':
        depth = 0
        for k in range(j, -1, -1):
            if toks[k].text == ')':
                depth += 1
            elif toks[k].text == '(':
                depth -= 1
                if depth == 0:
                    return k > 0 and toks[k - 1].low == 'cast' and _cast_type(toks[k - 1:j + 1]) in CHAR_TYPES
    if step > 0 and toks[j].low == 'cast':
        return _cast_type(toks[j:close_paren(toks, j + 1) + 1]) in CHAR_TYPES
    return False


def rule_concat(toks, ctx):
    """`+` beside a string literal or a CAST to a string -> ||."""
    for i, t in enumerate(toks):
        if t.text == '+' and (_is_text(toks, i, -1) or _is_text(toks, i, 1)):
            t.text = '||'
    return toks


def rule_brackets(toks, ctx):
    """[x] -> "x"."""
    return [quoted(ident(t)) if t.kind == 'bracket' else t for t in toks]


RULES = [rule_nstring, rule_hex, rule_globals, rule_tostring, rule_listext, rule_names, rule_convert,
         rule_functions, rule_max, rule_top, rule_select_list, rule_concat, rule_brackets]


def rewrite(sql, ctx):
    """Rewrites one T-SQL statement for SQLite; ctx.names gets the result column names (or None)."""
    toks = tokenize(sql)
    ctx.names = None
    for rule in RULES:
        toks = rule(toks, ctx)
    return join(toks)
