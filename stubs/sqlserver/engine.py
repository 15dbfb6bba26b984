"""Databases, DDL and statement execution of the SQL Server stand-in (see server.py).

Every database is a set of shared-cache in-memory SQLite stores: `main` holds schema dbo, each other schema is
an attached store of its own name, and `sys` / `information_schema` hold the catalog (catalog.py). The DDL
handlers (DDL) keep a model of what was created (objects, columns, constraints, indexes, principals, alias
types, extended properties) from which the catalog is refilled; everything else is rewritten (tsql.py) and run by
SQLite. All execution is serialised by Server.lock.
"""

import datetime
import decimal
import re
import sqlite3
import sys
import threading
import uuid

import catalog
import tsql
from tsql import close_paren, ident, parse_name, split_top, tokenize

VERSION = ('Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64)\n\tStand-in for SQL Server (Python 3 + SQLite)\n')
FIRST_OBJECT_ID = 245575913


class SqlError(Exception):
    """An error as SQL Server reports it (number, class, message)."""

    def __init__(self, number, message, severity=16, state=1):
        Exception.__init__(self, message)
        self.number = number
        self.message = message
        self.severity = severity
        self.state = state


class Typed(object):
    """A value read from a column whose declared type the stand-in converts (kind = the T-SQL type)."""
    __slots__ = ('kind', 'value')

    def __init__(self, kind, value):
        self.kind = kind
        self.value = value


class Rec(object):
    """A model record (schema, object, column, index, principal, extended property)."""

    def __init__(self, **kw):
        self.__dict__.update(kw)


# ---------------------------------------------------------------------------------------------------
# Values
# ---------------------------------------------------------------------------------------------------

def parse_datetime(text):
    text = text.strip().replace('T', ' ')
    for fmt in ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%d %H:%M', '%Y-%m-%d', '%Y%m%d'):
        try:
            return datetime.datetime.strptime(text[:26], fmt)
        except ValueError:
            pass
    raise ValueError(text)


def parse_time(text):
    for fmt in ('%H:%M:%S.%f', '%H:%M:%S', '%H:%M'):
        try:
            return datetime.datetime.strptime(text.strip()[:15], fmt).time()
        except ValueError:
            pass
    raise ValueError(text)


def _int(s):
    return int(float(s)) if s.strip().lower() not in ('true', 'false') else int(s.strip().lower() == 'true')


CONVERTERS = {
    'bit': lambda s: bool(_int(s)), 'tinyint': _int, 'smallint': _int, 'int': _int, 'bigint': _int,
    'decimal': decimal.Decimal, 'numeric': decimal.Decimal, 'money': decimal.Decimal, 'smallmoney': decimal.Decimal,
    'float': float, 'real': float, 'datetime': parse_datetime, 'smalldatetime': parse_datetime,
    'datetime2': parse_datetime, 'date': lambda s: parse_datetime(s).date(), 'time': parse_time,
    'uniqueidentifier': uuid.UUID,
}


def _converter(kind, fn):
    def convert(raw):
        text = raw.decode('utf-8', 'replace')
        try:
            return Typed(kind, fn(text))
        except (ValueError, ArithmeticError):
            return text
    return convert


for _kind, _fn in CONVERTERS.items():
    sqlite3.register_converter(_kind, _converter(_kind, _fn))


def to_sqlite(value):
    """A parameter value as SQLite stores it."""
    if isinstance(value, bool):
        return int(value)
    if isinstance(value, datetime.datetime):
        return value.strftime('%Y-%m-%d %H:%M:%S.') + '%03d' % (value.microsecond // 1000)
    if isinstance(value, (datetime.date, datetime.time)):
        return value.isoformat()
    if isinstance(value, decimal.Decimal):
        return float(value)
    if isinstance(value, uuid.UUID):
        return str(value).upper()
    return value


def now_text():
    return to_sqlite(datetime.datetime.now())


class Params(dict):
    """Statement parameters, looked up without case as T-SQL does."""

    def __getitem__(self, key):
        return dict.get(self, key.lower())


# ---------------------------------------------------------------------------------------------------
# Server and databases
# ---------------------------------------------------------------------------------------------------

class Server(object):
    """The databases and logins of the stand-in."""

    def __init__(self):
        self.lock = threading.RLock()
        self.start = now_text()
        self.logins = {'sa': Rec(password='sa', sid=b'\x01')}
        self.m_databases = {}
        self.session = None
        self.create_database('master')

    def databases(self):
        return sorted(self.m_databases.values(), key=lambda d: d.db_id)

    def database(self, name):
        return self.m_databases.get((name or '').lower())

    def create_database(self, name):
        if self.database(name):
            raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
        db = Database(self, name, len(self.m_databases) + 1)
        self.m_databases[name.lower()] = db
        for d in self.m_databases.values():
            d.dirty = True
        return db


class Session(object):
    """One connection's state: login and current database."""

    def __init__(self, server, spid):
        self.server = server
        self.spid = spid
        self.login = None
        self.database = 'master'
        self.rowcount = 0


class Context(object):
    """What the rewriter asks while rewriting one statement."""

    def __init__(self, db):
        self.db = db
        self.current = db.name
        self.attached = {}
        self.names = None

    def is_db(self, name):
        return self.db.server.database(name) is not None

    def server_level(self, name):
        return (name or '').lower() in catalog.SERVER_LEVEL

    def attach(self, db, schema):
        other = self.db.server.database(db)
        alias = '%s.%s' % (other.name, schema)
        self.attached[alias] = other.store_uri(schema)
        return alias


class Database(object):
    """One database: its SQLite stores, its model and its catalog."""

    def __init__(self, server, name, db_id):
        self.server = server
        self.name = name
        self.db_id = db_id
        self.create_date = now_text()
        self.next_id = FIRST_OBJECT_ID + db_id * 1000
        self.schemas = []
        self.objects = {}
        self.indexes = []
        self.principals = []
        self.types = []
        self.role_members = []
        self.ext_props = []
        self.dirty = True
        self.conn = sqlite3.connect(self.store_uri('dbo'), uri=True, isolation_level=None, check_same_thread=False,
                                    detect_types=sqlite3.PARSE_DECLTYPES | sqlite3.PARSE_COLNAMES)
        self.conn.execute("ATTACH ? AS sys", (self.store_uri('sys'),))
        self.conn.execute("ATTACH ? AS information_schema", (self.store_uri('information_schema'),))
        self._functions()
        for sid, sname in ((1, 'dbo'), (2, 'guest'), (3, 'INFORMATION_SCHEMA'), (4, 'sys')):
            self.schemas.append(Rec(schema_id=sid, name=sname, principal_id=sid))
        for pid, pname, ptype in ((0, 'public', 'R'), (1, 'dbo', 'S'), (2, 'guest', 'S'), (3, 'INFORMATION_SCHEMA', 'S'),
                                  (4, 'sys', 'S'), (16384, 'db_owner', 'R'), (16385, 'db_accessadmin', 'R'),
                                  (16386, 'db_securityadmin', 'R'), (16387, 'db_ddladmin', 'R'),
                                  (16389, 'db_backupoperator', 'R'), (16390, 'db_datareader', 'R'),
                                  (16391, 'db_datawriter', 'R'), (16392, 'db_denydatareader', 'R'),
                                  (16393, 'db_denydatawriter', 'R')):
            self.principals.append(Rec(principal_id=pid, name=pname, type=ptype, owner_id=1 if ptype == 'R' else None,
                                       default_schema='dbo' if pname == 'dbo' else None, fixed=1 if pid >= 16384 else 0,
                                       sid=b'\x01' if pname == 'dbo' else None))
        self.role_members.append((16384, 1))

    def store_uri(self, schema):
        s = self.schema(schema)
        key = {'dbo': 'main', 'sys': 'sys', 'information_schema': 'is'}.get(schema.lower(), 's%d' % (s.schema_id if s else 0))
        return 'file:srv%d_%s?mode=memory&cache=shared' % (self.db_id, key)

    # -- model lookups ---------------------------------------------------------------------------------

    def new_id(self):
        self.next_id += 16
        return self.next_id

    def schema(self, name):
        for s in self.schemas:
            if s.name.lower() == (name or 'dbo').lower():
                return s
        return None

    def schema_name(self, schema_id):
        return next((s.name for s in self.schemas if s.schema_id == schema_id), None)

    def alias(self, schema_id):
        name = self.schema_name(schema_id)
        return 'main' if name == 'dbo' else name

    def find(self, parts, types=None):
        """The object a (possibly multipart) name gives, or None."""
        name = (parts[-1] or '').lower()
        found = [o for o in self.objects.values() if o.name.lower() == name and (types is None or o.type in types)]
        if len(parts) >= 2 and parts[-2]:
            found = [o for o in found if (self.schema_name(o.schema_id) or '').lower() == parts[-2].lower()]
        found.sort(key=lambda o: (o.schema_id != 1, o.object_id))
        return found[0] if found else None

    def table(self, parts):
        o = self.find(parts, ('U',))
        if o is None:
            raise SqlError(208, "Invalid object name '%s'." % '.'.join(p for p in parts if p))
        return o

    def column(self, table, name):
        for c in table.columns:
            if c.name.lower() == name.lower():
                return c
        raise SqlError(1911, "Column name '%s' does not exist in the target table or view." % name)

    def principal(self, name):
        return next((p for p in self.principals if p.name.lower() == name.lower()), None)

    def user_type(self, parts):
        """The alias type a (possibly schema-qualified) name gives, or None."""
        schema = parts[-2].lower() if len(parts) >= 2 and parts[-2] else None
        return next((t for t in self.types if t.name.lower() == (parts[-1] or '').lower()
                     and schema in (None, self.schema_name(t.schema_id).lower())), None)

    def last_identity(self, table, column):
        row = self.conn.execute('SELECT max("%s") FROM "%s"."%s"' % (column.name, self.alias(table.schema_id), table.name)).fetchone()
        return row[0]

    def add_object(self, type_, name, schema_id, parent_id=0, **kw):
        if any(o.name.lower() == name.lower() and o.schema_id == schema_id for o in self.objects.values()):
            raise SqlError(2714, "There is already an object named '%s' in the database." % name)
        o = Rec(object_id=self.new_id(), name=name, schema_id=schema_id, type=type_, parent_id=parent_id,
                create_date=now_text(), definition=None, columns=[], system_named=0)
        o.__dict__.update(kw)
        self.objects[o.object_id] = o
        self.dirty = True
        return o

    def drop_object(self, o):
        for child in [c for c in self.objects.values() if c.parent_id == o.object_id]:
            self.drop_object(child)
        self.indexes = [i for i in self.indexes if i.object_id != o.object_id]
        self.ext_props = [p for p in self.ext_props if p.major_id != o.object_id]
        del self.objects[o.object_id]
        self.dirty = True

    # -- functions -------------------------------------------------------------------------------------

    def _functions(self):
        server = self.server
        props = {'productversion': '15.0.2000.5', 'productlevel': 'RTM', 'edition': 'Developer Edition (64-bit)',
                 'engineedition': 3, 'machinename': 'localhost', 'servername': 'localhost', 'instancename': None,
                 'collation': catalog.COLLATION, 'isintegratedsecurityonly': 0, 'isclustered': 0,
                 'isfulltextinstalled': 0, 'productmajorversion': '15', 'productminorversion': '0',
                 'isazure': 0, 'ishadrenabled': 0}
        dbprops = {'collation': catalog.COLLATION, 'recovery': 'SIMPLE', 'isautocreatestatistics': 1,
                   'isautoupdatestatistics': 1, 'updateability': 'READ_WRITE', 'useraccess': 'MULTI_USER',
                   'status': 'ONLINE', 'version': 904, 'isfulltextenabled': 0}
        globals_ = {'version': VERSION, 'servername': 'localhost', 'servicename': 'MSSQLSERVER',
                    'language': 'us_english', 'langid': 0, 'trancount': 0, 'options': 5496, 'datefirst': 7,
                    'max_precision': 38, 'lock_timeout': -1, 'error': 0, 'textsize': 2147483647,
                    'microsoftversion': 251660240}

        def global_(name):
            if name == 'spid':
                return server.session.spid if server.session else 51
            if name == 'rowcount':
                return server.session.rowcount if server.session else 0
            return globals_.get(name)

        def dbprop(name, prop):
            return dbprops.get((prop or '').lower(), 0) if server.database(name) else None

        def suser_sname(*sid):
            if not sid:
                return server.session.login if server.session else 'sa'
            return next((n for n, login in server.logins.items() if sid[0] is not None and login.sid == bytes(sid[0])), None)

        def object_id(name, type_=None):
            toks = tokenize(name or '')
            parts = parse_name(toks, 0)[0] if toks else [None]
            if len(parts) >= 3 and parts[-3] and parts[-3].lower() != self.name.lower():
                other = server.database(parts[-3])
                return object_id_in(other, parts[-2:], type_) if other else None
            return object_id_in(self, parts[-2:], type_)

        def object_id_in(db, parts, type_):
            o = db.find(parts, (type_.strip().upper(),) if type_ else None)
            return o.object_id if o else None

        def object_name(oid, dbid=None):
            o = self.objects.get(oid)
            return o.name if o else None

        def db_id(name=None):
            d = server.database(name) if name else self
            return d.db_id if d else None

        def db_name(dbid=None):
            if dbid is None:
                return self.name
            return next((d.name for d in server.databases() if d.db_id == dbid), None)

        def schema_id(name=None):
            s = self.schema(name or 'dbo')
            return s.schema_id if s else None

        def xp_match(name, l0t, l0n, l1t, l1n, l2t, l2n, prop, a0t, a0n, a1t, a1n, a2t, a2n):
            if prop is not None and (name or '').lower() != prop.lower():
                return 0
            for rt, rn, at, an in ((l0t, l0n, a0t, a0n), (l1t, l1n, a1t, a1n), (l2t, l2n, a2t, a2n)):
                if at is None:
                    return 1 if rt is None else 0
                if (rt or '').lower() != at.lower() or (an is not None and (rn or '').lower() != an.lower()):
                    return 0
            return 1

        functions = {
            '_global': (1, global_),
            'serverproperty': (1, lambda p: props.get((p or '').lower())),
            'databasepropertyex': (2, dbprop),
            'is_member': (1, lambda r: 1),
            'is_srvrolemember': (-1, lambda *a: 1 if (a[0] or '').lower() in ('sysadmin', 'public') else 0),
            'has_dbaccess': (1, lambda n: 1 if server.database(n) else None),
            'loginproperty': (2, lambda n, p: 0 if n in server.logins else None),
            'filegroup_name': (1, lambda i: 'PRIMARY' if i == 1 else None),
            'db_name': (-1, db_name), 'db_id': (-1, db_id),
            'object_id': (-1, object_id), 'object_name': (-1, object_name),
            'schema_name': (-1, lambda i=1: self.schema_name(i)), 'schema_id': (-1, schema_id),
            'user_name': (-1, lambda i=1: next((p.name for p in self.principals if p.principal_id == i), None)),
            'suser_sname': (-1, suser_sname),
            'suser_name': (-1, lambda *a: server.session.login if server.session else 'sa'),
            'getdate': (0, now_text),
            'len': (1, lambda s: None if s is None else len(str(s).rstrip(' '))),
            'datalength': (1, lambda s: None if s is None else len(s if isinstance(s, bytes) else str(s).encode('utf-16-le'))),
            'newid': (0, lambda: str(uuid.uuid4()).upper()),
            '_xp_match': (14, xp_match),
        }
        for name, (nargs, fn) in functions.items():
            self.conn.create_function(name, nargs, fn)

    # -- execution -------------------------------------------------------------------------------------

    def refresh(self):
        if self.dirty:
            catalog.refresh(self)
            self.dirty = False

    def run(self, sql, params=None):
        """Rewrites and runs one statement in SQLite; returns a result tuple."""
        ctx = Context(self)
        text = tsql.rewrite(sql, ctx)
        for alias, uri in ctx.attached.items():
            self.server.database(alias.split('.')[0]).refresh()
            self.conn.execute('ATTACH ? AS "%s"' % alias.replace('"', '""'), (uri,))
        try:
            self.refresh()
            cur = self.conn.execute(text, Params((k.lstrip('@').lower(), to_sqlite(v)) for k, v in (params or {}).items()))
            if cur.description is None:
                self.dirty = True
                return ('count', cur.rowcount if cur.rowcount >= 0 else None)
            names = [d[0] for d in cur.description]
            if ctx.names is not None and len(ctx.names) == len(names):
                names = ctx.names
            return ('rows', names, cur.fetchall())
        except sqlite3.Error as e:
            raise sqlite_error(e, sql, text)
        finally:
            for alias in ctx.attached:
                self.conn.execute('DETACH "%s"' % alias.replace('"', '""'))


def sqlite_error(e, sql, text):
    """An SqlError for a failed SQLite statement; the statement goes to the log."""
    msg = str(e)
    sys.stderr.write('stand-in: %s\n  in: %s\n  as: %s\n' % (msg, sql, text))
    rules = [
        (r'no such table: (?:\w+\.)?(.*)', 208, "Invalid object name '%s'."),
        (r'no such column: (.*)', 207, "Invalid column name '%s'."),
        (r'no such function: (.*)', 195, "'%s' is not a recognized built-in function name."),
        (r'UNIQUE constraint failed: (.*)', 2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key (%s)."),
        (r'NOT NULL constraint failed: (.*)', 515, "Cannot insert the value NULL into column '%s'; column does not allow nulls."),
        (r'CHECK constraint failed: (.*)', 547, "The statement conflicted with the CHECK constraint '%s'."),
        (r'near "(.*)": syntax error', 102, "Incorrect syntax near '%s'."),
        (r'You did not supply a value for binding parameter :?(.*)\.?', 137, 'Must declare the scalar variable "@%s".'),
    ]
    for pattern, number, template in rules:
        m = re.search(pattern, msg)
        if m:
            return SqlError(number, template % m.group(1).strip())
    return SqlError(102, 'The stand-in cannot run this statement: %s' % msg)


# ---------------------------------------------------------------------------------------------------
# Batches
# ---------------------------------------------------------------------------------------------------

def execute_batch(server, session, sql, params=None):
    """Runs a batch; returns result tuples: ('rows', names, rows), ('count', n), ('use', old, new), and at
    most one ('error', SqlError) that ends the batch."""
    out = []
    with server.lock:
        server.session = session
        try:
            for stmt in tsql.split_statements(sql):
                db = server.database(session.database)
                try:
                    result = statement(server, session, db, stmt, params)
                except SqlError as e:
                    out.append(('error', e))
                    break
                if result is not None:
                    out.append(result)
                    if result[0] == 'rows':
                        session.rowcount = len(result[2])
                    elif result[0] == 'count':
                        session.rowcount = result[1] or 0
        finally:
            server.session = None
    return out


def run_script(server, path):
    """Runs a T-SQL script (GO-separated batches) as the sa login; stops at the first error."""
    session = Session(server, 1)
    session.login = 'sa'
    with open(path, encoding='utf-8-sig') as f:
        script = f.read()
    for batch in tsql.split_batches(script):
        for result in execute_batch(server, session, batch):
            if result[0] == 'error':
                raise SystemExit('init script failed: %d %s' % (result[1].number, result[1].message))


NOOP = {'set', 'begin', 'commit', 'rollback', 'print', 'save', 'go', 'checkpoint', 'dbcc'}
#: Words that begin the statement of an IF (outside parentheses the condition holds none of them).
STATEMENTS = NOOP | {'select', 'insert', 'update', 'delete', 'create', 'alter', 'drop', 'exec', 'execute', 'use'}


def statement(server, session, db, stmt, params):
    toks = tokenize(stmt)
    words = [t.low for t in toks[:6]]
    first = words[0]
    if first == 'use':
        name = ident(toks[1])
        target = server.database(name)
        if target is None:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)
        old, session.database = session.database, target.name
        return ('use', old, target.name)
    if first in NOOP and not (first == 'begin' and len(words) > 1 and words[1] not in ('tran', 'transaction', 'distributed')):
        return None
    if first == 'if':
        # IF <condition> <statement>: the condition is asked as a SELECT, the statement runs when it holds.
        depth, k = 0, 1
        while k < len(toks) and (depth or toks[k].low not in STATEMENTS):
            depth += (toks[k].text == '(') - (toks[k].text == ')')
            k += 1
        if not db.run('SELECT CASE WHEN %s THEN 1 ELSE 0 END' % tsql.join(toks[1:k]))[2][0][0]:
            return None
        return statement(server, session, db, tsql.join(toks[k:]), params)
    if words[:2] == ['create', 'database']:
        server.create_database(ident(toks[2]))
        return None
    if first in ('exec', 'execute'):
        proc = parse_name(toks, 1)[0][-1].lower()
        if proc in EXEC:
            return EXEC[proc](db, exec_args(toks[parse_name(toks, 1)[1]:]))
        if db.find([proc], ('P',)) is None:
            raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
        raise SqlError(50000, "The stand-in does not run procedure bodies ('%s')." % proc)
    words = [first] + [w for w in words[1:] if w not in ('or', 'alter', 'unique', 'clustered', 'nonclustered')]
    for prefix, handler in DDL:
        if ' '.join(words[:2]) == prefix or words[0] == prefix:
            return handler(db, toks, stmt)
    return db.run(stmt, params)


# ---------------------------------------------------------------------------------------------------
# DDL handlers: each takes (db, tokens, text) and updates the model and SQLite.
# ---------------------------------------------------------------------------------------------------

def _name_at(db, toks, i):
    """(schema record, name, next index) of a name at i."""
    parts, j = parse_name(toks, i)
    schema = db.schema(parts[-2] if len(parts) >= 2 and parts[-2] else 'dbo')
    if schema is None:
        raise SqlError(2760, "The specified schema name \"%s\" either does not exist or you do not have permission to use it." % parts[-2])
    return schema, parts[-1], j


def _text(toks):
    """Tokens as compact text (for definitions)."""
    out = ''
    for t in toks:
        if out and not out.endswith(('(', '.')) and t.text not in (')', ',', '.') and not (t.text == '(' and out[-1].isalnum()):
            out += ' '
        out += t.text
    return out


def _paren_def(toks):
    text = _text(toks)
    return text if text.startswith('(') and close_paren(toks, 0) == len(toks) - 1 else '(' + text + ')'


def _sqlite_expr(db, toks):
    return tsql.rewrite(_text(toks), Context(db))


def _column_def(db, table, item, sql_cols, sql_cons):
    col = Rec(name=ident(item[0]), column_id=len(table.columns) + 1, nullable=1, identity=None, default_id=0)
    parts, k = parse_name(item, 1)
    col.type = (parts[-1] or '').lower()
    alias = db.user_type(parts) if col.type not in catalog.TYPES else None
    col.max_length, col.precision, col.scale, k = _sized(col.type, item, k)
    if alias:
        # Stored as its base type; sys.columns names the alias type.
        col.type, col.user_type_id, col.nullable = alias.base, alias.user_type_id, alias.nullable
        col.max_length, col.precision, col.scale = alias.max_length, alias.precision, alias.scale
    table.columns.append(col)
    decl = ['"%s"' % col.name, col.type or 'blob']
    pending = None
    while k < len(item):
        w = item[k].low
        if w == 'identity':
            col.identity = (1, 1)
            if k + 1 < len(item) and item[k + 1].text == '(':
                end = close_paren(item, k + 1)
                vals = [int(x.text) for x in item[k + 2:end] if x.kind == 'num']
                col.identity = (vals[0], vals[1]) if len(vals) == 2 else (1, 1)
                k = end
        elif w == 'not' and k + 1 < len(item) and item[k + 1].low == 'null':
            col.nullable = 0
            k += 1
        elif w == 'constraint':
            pending = ident(item[k + 1])
            k += 1
        elif w in ('primary', 'unique'):
            k += 2 if w == 'primary' else 1
            if k < len(item) and item[k].low in ('clustered', 'nonclustered'):
                k += 1
            clustering = None
            if k < len(item) and item[k].low in ('clustered', 'nonclustered'):
                clustering = item[k].low
                k += 1
            _key(db, table, pending, 'PK' if w == 'primary' else 'UQ', [(col.column_id, 0)], clustering)
            if sql_cons is not None:
                sql_cons.append('%s ("%s")' % ('PRIMARY KEY' if w == 'primary' else 'UNIQUE', col.name))
            pending = None
            continue
        elif w == 'default':
            if item[k + 1].text == '(':
                end = close_paren(item, k + 1)
            elif k + 2 < len(item) and item[k + 2].text == '(':
                end = close_paren(item, k + 2)
            elif item[k + 1].text in ('-', '+'):
                end = k + 2
            else:
                end = k + 1
            expr = item[k + 1:end + 1]
            d = db.add_object('D', pending or 'DF__%s__%s__%X' % (table.name[:9], col.name[:5], db.next_id + 16),
                              table.schema_id, table.object_id, parent_column_id=col.column_id,
                              definition=_paren_def(expr), system_named=0 if pending else 1)
            col.default_id = d.object_id
            decl.append('DEFAULT (%s)' % _sqlite_expr(db, expr))
            pending = None
            k = end
        elif w == 'check':
            end = close_paren(item, k + 1)
            _check(db, table, pending, item[k + 1:end + 1], col.column_id, sql_cons)
            pending = None
            k = end
        elif w in ('references', 'foreign'):
            if w == 'foreign':
                k += 2
            k = _foreign(db, table, pending, [col.column_id], item, k + 1) - 1
            pending = None
        k += 1
    if col.type in ('nvarchar', 'nchar', 'varchar', 'char', 'text', 'ntext', 'sysname'):
        decl.append('COLLATE NOCASE')
    if not col.nullable and not col.identity:
        decl.append('NOT NULL')
    sql_cols.append(decl)
    return col


def _sized(kind, toks, k):
    """(max_length, precision, scale, next index) of type `kind` with its optional '(args)' at k."""
    args = []
    if k < len(toks) and toks[k].text == '(':
        end = close_paren(toks, k)
        args = [t.low for t in toks[k + 1:end] if t.text != ',']
        k = end + 1
    t = catalog.TYPES.get(kind, catalog.TYPES['sql_variant'])
    max_length, precision, scale = t[2], t[3], t[4]
    if kind in ('nvarchar', 'nchar', 'varchar', 'char', 'varbinary', 'binary'):
        n = -1 if args[:1] == ['max'] else int(args[0]) if args else 1
        max_length = n * 2 if kind in ('nvarchar', 'nchar') and n > 0 else n
    elif kind in ('decimal', 'numeric'):
        precision = int(args[0]) if args else 18
        scale = int(args[1]) if len(args) > 1 else 0
        max_length = 5 if precision <= 9 else 9 if precision <= 19 else 13 if precision <= 28 else 17
    elif kind in ('time', 'datetime2') and args:
        scale = int(args[0])
    return max_length, precision, scale, k


def _key(db, table, name, kind, cols, clustering):
    clustered = clustering == 'clustered' or (clustering is None and kind == 'PK' and not any(
        i.object_id == table.object_id and i.type == 1 for i in db.indexes))
    index_id = 1 if clustered else max([i.index_id for i in db.indexes if i.object_id == table.object_id] + [1]) + 1
    name = name or '%s__%s__%X' % (kind, table.name[:8], db.next_id + 16)
    db.add_object(kind, name, table.schema_id, table.object_id, unique_index_id=index_id,
                  system_named=1 if name.startswith(kind + '__') else 0)
    db.indexes.append(Rec(object_id=table.object_id, name=name, index_id=index_id, type=1 if clustered else 2,
                          is_unique=1, is_pk=1 if kind == 'PK' else 0, is_uq=1 if kind == 'UQ' else 0, columns=cols))


def _check(db, table, name, expr, column_id, sql_cons):
    db.add_object('C', name or 'CK__%s__%X' % (table.name[:9], db.next_id + 16), table.schema_id, table.object_id,
                  parent_column_id=column_id, definition=_paren_def(expr), system_named=0 if name else 1)
    if sql_cons is not None:
        sql_cons.append('CHECK (%s)' % _sqlite_expr(db, expr))


def _col_list(db, table, toks, i):
    """Columns of a '( a [ASC|DESC], ... )' list at i -> ([(column_id, desc)], next index)."""
    end = close_paren(toks, i)
    cols = []
    for part in split_top(toks[i + 1:end]):
        cols.append((db.column(table, ident(part[0])).column_id, 1 if len(part) > 1 and part[1].low == 'desc' else 0))
    return cols, end + 1


def _foreign(db, table, name, cols, toks, k):
    """REFERENCES target [(cols)] [ON DELETE|UPDATE action] starting after REFERENCES at k; returns next index."""
    schema, tname, k = _name_at(db, toks, k)
    target = table if tname.lower() == table.name.lower() and schema.schema_id == table.schema_id else db.table([schema.name, tname])
    if k < len(toks) and toks[k].text == '(':
        refs, k = _col_list(db, target, toks, k)
        refs = [c for c, _ in refs]
    else:
        pk = next(i for i in db.indexes if i.object_id == target.object_id and i.is_pk)
        refs = [c for c, _ in pk.columns]
    actions = {'delete': 0, 'update': 0}
    while k + 2 < len(toks) and toks[k].low == 'on' and toks[k + 1].low in actions:
        words = toks[k + 2].low + ('_' + toks[k + 3].low if toks[k + 2].low == 'set' or toks[k + 2].low == 'no' else '')
        actions[toks[k + 1].low] = {'no_action': 0, 'cascade': 1, 'set_null': 2, 'set_default': 3}.get(words, 0)
        k += 4 if toks[k + 2].low in ('set', 'no') else 3
    key = next((i.index_id for i in db.indexes if i.object_id == target.object_id and i.is_pk), 1)
    db.add_object('F', name or 'FK__%s__%s__%X' % (table.name[:9], target.name[:9], db.next_id + 16), table.schema_id,
                  table.object_id, referenced_id=target.object_id, cols=list(zip(cols, refs)), key_index_id=key,
                  delete_action=actions['delete'], update_action=actions['update'], system_named=0 if name else 1)
    return k


def _table_constraint(db, table, item, sql_cons):
    k, name = 0, None
    if item[0].low == 'constraint':
        name, k = ident(item[1]), 2
    w = item[k].low
    if w in ('primary', 'unique'):
        k += 2 if w == 'primary' else 1
        clustering = item[k].low if item[k].low in ('clustered', 'nonclustered') else None
        if clustering:
            k += 1
        cols, _ = _col_list(db, table, item, k)
        _key(db, table, name, 'PK' if w == 'primary' else 'UQ', cols, clustering)
        if sql_cons is not None:
            sql_cons.append('%s (%s)' % ('PRIMARY KEY' if w == 'primary' else 'UNIQUE',
                                         ', '.join('"%s"' % table.columns[c - 1].name for c, _ in cols)))
    elif w == 'foreign':
        cols, k = _col_list(db, table, item, k + 2)
        _foreign(db, table, name, [c for c, _ in cols], item, k + 1)
    elif w == 'check':
        _check(db, table, name, item[k + 1:close_paren(item, k + 1) + 1], 0, sql_cons)
    elif w == 'default':
        end = next(i for i in range(len(item) - 1, k, -1) if item[i].low == 'for')
        col = db.column(table, ident(item[end + 1]))
        d = db.add_object('D', name or 'DF__%s__%s__%X' % (table.name[:9], col.name[:5], db.next_id + 16),
                          table.schema_id, table.object_id, parent_column_id=col.column_id,
                          definition=_paren_def(item[k + 1:end]), system_named=0 if name else 1)
        col.default_id = d.object_id
    else:
        raise SqlError(102, "Incorrect syntax near '%s'." % item[k].text)


def create_table(db, toks, text):
    schema, name, k = _name_at(db, toks, 2)
    table = db.add_object('U', name, schema.schema_id)
    try:
        end = close_paren(toks, k)
        sql_cols, sql_cons = [], []
        for item in split_top(toks[k + 1:end]):
            if item[0].low in ('constraint', 'primary', 'unique', 'foreign', 'check'):
                _table_constraint(db, table, item, sql_cons)
            else:
                _column_def(db, table, item, sql_cols, sql_cons)
        pk = next((i for i in db.indexes if i.object_id == table.object_id and i.is_pk), None)
        if pk and len(pk.columns) == 1 and table.columns[pk.columns[0][0] - 1].identity:
            sql_cons = [c for c in sql_cons if not c.startswith('PRIMARY KEY')]
            sql_cols[pk.columns[0][0] - 1][1:] = ['INTEGER PRIMARY KEY AUTOINCREMENT']
        target = '"%s"."%s"' % (db.alias(table.schema_id), name)
        variants = [(sql_cols, sql_cons), (sql_cols, [c for c in sql_cons if not c.startswith('CHECK')]),
                    ([[p for p in c if not p.startswith('DEFAULT')] for c in sql_cols], [c for c in sql_cons if not c.startswith('CHECK')])]
        for n, (cols, cons) in enumerate(variants):
            try:
                db.conn.execute('CREATE TABLE %s (%s)' % (target, ', '.join([' '.join(c) for c in cols] + cons)))
                break
            except sqlite3.Error as e:
                if n == len(variants) - 1:
                    raise sqlite_error(e, text, 'CREATE TABLE')
        seed = [c.identity[0] for c in table.columns if c.identity]
        if any('AUTOINCREMENT' in ' '.join(c) for c in sql_cols) and seed[0] != 1:
            db.conn.execute('INSERT INTO "%s".sqlite_sequence (name, seq) VALUES (?, ?)' % db.alias(table.schema_id), (name, seed[0] - 1))
    except Exception:
        db.drop_object(table)
        raise
    return None


def alter_table(db, toks, text):
    schema, name, k = _name_at(db, toks, 2)
    table = db.table([schema.name, name])
    while k < len(toks) and toks[k].low in ('with', 'check', 'nocheck') and toks[k + 1].low != 'constraint':
        k += 1
    if toks[k].low != 'add':
        return None
    for item in split_top(toks[k + 1:]):
        if item[0].low in ('constraint', 'primary', 'unique', 'foreign', 'check', 'default'):
            _table_constraint(db, table, item, None)
        else:
            cols = []
            col = _column_def(db, table, item, cols, None)
            try:
                db.conn.execute('ALTER TABLE "%s"."%s" ADD COLUMN %s' % (db.alias(table.schema_id), name, ' '.join(cols[0])))
            except sqlite3.Error as e:
                table.columns.remove(col)
                raise sqlite_error(e, text, 'ALTER TABLE')
    db.dirty = True
    return None


def create_index(db, toks, text):
    k = 1
    unique = clustering = None
    while toks[k].low in ('unique', 'clustered', 'nonclustered'):
        unique = unique or toks[k].low == 'unique'
        clustering = toks[k].low if toks[k].low != 'unique' else clustering
        k += 1
    name = ident(toks[k + 1])
    schema, tname, k = _name_at(db, toks, k + 3)
    table = db.table([schema.name, tname])
    cols, _ = _col_list(db, table, toks, k)
    clustered = clustering == 'clustered'
    index_id = 1 if clustered else max([i.index_id for i in db.indexes if i.object_id == table.object_id] + [1]) + 1
    db.indexes.append(Rec(object_id=table.object_id, name=name, index_id=index_id, type=1 if clustered else 2,
                          is_unique=1 if unique else 0, is_pk=0, is_uq=0, columns=cols))
    db.dirty = True
    db.conn.execute('CREATE %sINDEX "%s"."%s" ON "%s" (%s)' % ('UNIQUE ' if unique else '', db.alias(table.schema_id), name,
                                                               tname, ', '.join('"%s"' % table.columns[c - 1].name for c, _ in cols)))
    return None


def create_schema(db, toks, text):
    name = ident(toks[2])
    if db.schema(name):
        raise SqlError(2714, "There is already an object named '%s' in the database." % name)
    owner = db.principal(ident(toks[4])) if len(toks) > 4 and toks[3].low == 'authorization' else None
    db.schemas.append(Rec(schema_id=max(s.schema_id for s in db.schemas if s.schema_id < 16384) + 1, name=name,
                          principal_id=owner.principal_id if owner else 1))
    db.conn.execute('ATTACH ? AS "%s"' % name, (db.store_uri(name),))
    db.dirty = True
    return None


MODULE_TYPES = {'view': 'V', 'proc': 'P', 'procedure': 'P', 'function': 'FN', 'trigger': 'TR'}


def create_module(db, toks, text):
    """CREATE [OR ALTER] / ALTER VIEW, PROCEDURE, FUNCTION, TRIGGER: kept with its text; a view SQLite can
    run is created there too."""
    k = 1
    while toks[k].low in ('or', 'alter'):
        k += 1
    kind = MODULE_TYPES[toks[k].low]
    schema, name, j = _name_at(db, toks, k + 1)
    parent, extra = 0, {}
    if kind == 'TR':
        tschema, tname, _ = _name_at(db, toks, j + 1)
        target = db.find([tschema.name, tname], ('U', 'V'))
        if target is None:
            raise SqlError(8197, "The object '%s' does not exist or is invalid for this operation." % tname)
        parent, schema = target.object_id, db.schema(db.schema_name(target.schema_id))
        extra['is_instead_of'] = 1 if any(t.low == 'instead' for t in toks[j:j + 6]) else 0
    elif kind == 'FN':
        r = next(i for i, t in enumerate(toks) if t.low == 'returns')
        kind = 'IF' if toks[r + 1].low == 'table' else 'TF' if toks[r + 1].kind == 'var' else 'FN'
    definition = re.sub(r'^\s*(CREATE\s+OR\s+ALTER|ALTER)\b', 'CREATE', text, flags=re.I)
    old = db.find([schema.name, name], (kind,))
    if old is not None and toks[0].low == 'alter' or (old is not None and toks[1].low == 'or'):
        old.definition = definition
        db.dirty = True
        o = old
    else:
        o = db.add_object(kind, name, schema.schema_id, parent, definition=definition, **extra)
    if kind == 'V':
        _sqlite_view(db, o, toks, j)
    return None


def _sqlite_view(db, view, toks, j):
    as_at = next(i for i in range(j, len(toks)) if toks[i].low == 'as')
    target = '"%s"."%s"' % (db.alias(view.schema_id), view.name)
    try:
        db.conn.execute('DROP VIEW IF EXISTS %s' % target)
        db.conn.execute('CREATE VIEW %s AS %s' % (target, _sqlite_expr(db, toks[as_at + 1:])))
        cols = db.conn.execute('PRAGMA "%s".table_info("%s")' % (db.alias(view.schema_id), view.name)).fetchall()
    except sqlite3.Error as e:
        sys.stderr.write('stand-in: view %s kept in the catalog only (%s)\n' % (view.name, e))
        return
    view.columns = []
    for cid, cname, ctype, notnull, _, _ in cols:
        kind = re.split(r'[\s(]', (ctype or 'sql_variant').lower())[0].replace('integer', 'int')
        t = catalog.TYPES.get(kind, catalog.TYPES['sql_variant'])
        view.columns.append(Rec(name=cname, column_id=cid + 1, type=kind if kind in catalog.TYPES else 'sql_variant',
                                max_length=t[2], precision=t[3], scale=t[4], nullable=0 if notnull else 1, identity=None,
                                default_id=0))


def create_principal(db, toks, text):
    name = ident(toks[2])
    if db.principal(name):
        raise SqlError(15023, "User, group, or role '%s' already exists in the current database." % name)
    is_role = toks[1].low == 'role'
    schema = None
    for i, t in enumerate(toks):
        if t.low == 'default_schema':
            schema = ident(toks[i + 2])
    owner = db.principal(ident(toks[4])) if is_role and len(toks) > 4 and toks[3].low == 'authorization' else None
    db.principals.append(Rec(principal_id=max(p.principal_id for p in db.principals if p.principal_id < 16384) + 1,
                             name=name, type='R' if is_role else 'S', default_schema=None if is_role else (schema or 'dbo'),
                             owner_id=(owner.principal_id if owner else 1) if is_role else None, fixed=0,
                             sid=None if is_role else uuid.uuid5(uuid.NAMESPACE_OID, db.name + name).bytes))
    db.dirty = True
    return None


def _add_member(db, role, member):
    r, m = db.principal(role), db.principal(member)
    if r is None or m is None or r.type != 'R':
        raise SqlError(15151, "Cannot add the principal '%s', because it does not exist or you do not have permission." % member)
    db.role_members.append((r.principal_id, m.principal_id))
    db.dirty = True


def alter_role(db, toks, text):
    if len(toks) > 5 and toks[3].low == 'add' and toks[4].low == 'member':
        _add_member(db, ident(toks[2]), ident(toks[5]))
    return None


def create_type(db, toks, text):
    """CREATE TYPE name FROM base[(args)] [NOT] NULL: an alias type (table and CLR types are not kept)."""
    schema, name, k = _name_at(db, toks, 2)
    if k >= len(toks) or toks[k].low != 'from':
        raise SqlError(102, 'The stand-in keeps alias types only (CREATE TYPE .. FROM ..).')
    base = (ident(toks[k + 1]) or '').lower()
    if base not in catalog.TYPES:
        raise SqlError(2715, 'Column, parameter, or variable #1: Cannot find data type %s.' % base)
    if db.user_type([schema.name, name]):
        raise SqlError(219, "The type '%s.%s' already exists, or you do not have permission to create it." % (schema.name, name))
    max_length, precision, scale, k = _sized(base, toks, k + 2)
    db.types.append(Rec(user_type_id=max([t.user_type_id for t in db.types] + [256]) + 1, name=name,
                        schema_id=schema.schema_id, base=base, max_length=max_length, precision=precision, scale=scale,
                        nullable=0 if k < len(toks) and toks[k].low == 'not' else 1))
    db.dirty = True
    return None


def create_synonym(db, toks, text):
    """CREATE SYNONYM name FOR base: kept with the base's name fully quoted, as sys.synonyms shows it."""
    schema, name, k = _name_at(db, toks, 2)
    if k >= len(toks) or toks[k].low != 'for':
        raise SqlError(102, "Incorrect syntax near '%s'." % (toks[k].text if k < len(toks) else name))
    parts = parse_name(toks, k + 1)[0]
    db.add_object('SN', name, schema.schema_id, base_object_name='.'.join('[%s]' % p if p else '' for p in parts))
    return None


#: integer type of a sequence -> (minimum, maximum)
SEQUENCE_RANGES = {'tinyint': (0, 255), 'smallint': (-2 ** 15, 2 ** 15 - 1), 'int': (-2 ** 31, 2 ** 31 - 1),
                   'bigint': (-2 ** 63, 2 ** 63 - 1)}


def _number(toks, k):
    """A signed whole number at k -> (value or None, next index)."""
    j = k + 1 if k < len(toks) and toks[k].text in ('-', '+') else k
    if j < len(toks) and toks[j].kind == 'num':
        return int(decimal.Decimal(toks[j].text)) * (-1 if j > k and toks[k].text == '-' else 1), j + 1
    return None, k


def create_sequence(db, toks, text):
    """CREATE SEQUENCE name [AS type] [START WITH n] [INCREMENT BY n] [[NO] MINVALUE/MAXVALUE/CYCLE/CACHE [n]]:
    kept with the values sys.sequences shows (no NEXT VALUE FOR)."""
    schema, name, k = _name_at(db, toks, 2)
    kind, opts = 'bigint', {}
    precision, scale = catalog.TYPES[kind][3], 0
    while k < len(toks):
        w = toks[k].low
        if w == 'as':
            kind = (ident(toks[k + 1]) or '').lower()
            _, precision, scale, k = _sized(kind, toks, k + 2)
        elif w == 'no' and k + 1 < len(toks):
            opts['no ' + toks[k + 1].low] = True
            k += 2
        elif w in ('start', 'increment', 'minvalue', 'maxvalue', 'cycle', 'cache'):
            opts[w], k = _number(toks, k + (2 if w in ('start', 'increment') else 1))
        else:
            raise SqlError(102, "Incorrect syntax near '%s'." % toks[k].text)
    if kind in ('decimal', 'numeric') and scale == 0:
        low, high = -(10 ** precision - 1), 10 ** precision - 1
    elif kind in SEQUENCE_RANGES:
        low, high = SEQUENCE_RANGES[kind]
    else:
        raise SqlError(11702, "The sequence object '%s' must be of data type int, bigint, smallint, tinyint, or decimal "
                              "or numeric with a scale of 0." % name)
    increment = opts.get('increment') or 1
    low = low if opts.get('minvalue') is None else opts['minvalue']
    high = high if opts.get('maxvalue') is None else opts['maxvalue']
    start = opts.get('start')
    start = (low if increment > 0 else high) if start is None else start
    t = catalog.TYPES[kind]
    db.add_object('SO', name, schema.schema_id, start_value=start, increment=increment, minimum_value=low,
                  maximum_value=high, is_cycling=1 if 'cycle' in opts else 0, is_cached=0 if 'no cache' in opts else 1,
                  cache_size=opts.get('cache'), system_type_id=t[0], user_type_id=t[1], precision=precision, scale=scale)
    return None


def drop(db, toks, text):
    kind = toks[1].low
    k = 4 if len(toks) > 3 and toks[2].low == 'if' else 2
    if kind == 'index':
        name = ident(toks[k])
        db.indexes = [i for i in db.indexes if i.name.lower() != name.lower()]
        db.dirty = True
        return None
    if kind == 'type':
        parts = parse_name(toks, k)[0]
        t = db.user_type(parts)
        if t is None:
            if k == 4:
                return None
            raise SqlError(218, "Cannot find the type '%s', because it does not exist or you do not have permission." % parts[-1])
        user = next((o for o in db.objects.values() if any(getattr(c, 'user_type_id', None) == t.user_type_id for c in o.columns)), None)
        if user is not None:
            raise SqlError(3732, "Cannot drop type '%s' because it is being referenced by object '%s'. There may be other "
                                 "objects that reference this type." % (t.name, user.name))
        db.types.remove(t)
        db.dirty = True
        return None
    types = {'table': ('U',), 'view': ('V',), 'proc': ('P',), 'procedure': ('P',), 'function': ('FN', 'IF', 'TF'),
             'trigger': ('TR',), 'synonym': ('SN',), 'sequence': ('SO',)}.get(kind)
    if types is None:
        return db.run(text)
    for part in split_top(toks[k:]):
        parts = parse_name(part, 0)[0]
        o = db.find(parts, types)
        if o is None:
            if k == 4:
                continue
            raise SqlError(3701, "Cannot drop the %s '%s', because it does not exist or you do not have permission." % (kind, parts[-1]))
        if o.type in ('U', 'V'):
            db.conn.execute('DROP %s IF EXISTS "%s"."%s"' % ('TABLE' if o.type == 'U' else 'VIEW', db.alias(o.schema_id), o.name))
        db.drop_object(o)
    return None


def exec_args(toks):
    """Arguments of an EXEC: [(name or None, value)]."""
    out = []
    for part in split_top(toks):
        if not part:
            continue
        name = None
        if len(part) >= 3 and part[0].kind == 'var' and part[1].text == '=':
            name, part = part[0].text[1:].lower(), part[2:]
        t = part[0]
        value = tsql.string_value(t) if t.kind == 'str' else None if t.low in ('null', 'default') else ident(t) if t.kind in tsql.IDENT_KINDS else t.text
        out.append((name, value))
    return out


XP_ARGS = ['name', 'value', 'level0type', 'level0name', 'level1type', 'level1name', 'level2type', 'level2name']


def _xp_target(db, args):
    """The named arguments of an sp_*extendedproperty call and the (class, major, minor, type, name) they reach."""
    a = dict(zip(XP_ARGS, [None] * 8))
    for n, (name, value) in enumerate(args):
        a[name or XP_ARGS[n]] = value
    levels = tuple((a[k].upper() if a[k] and k.endswith('type') else a[k]) for k in XP_ARGS[2:])
    cls, major, minor, objtype, objname = 0, 0, 0, None, None
    if levels[0]:
        schema = db.schema(levels[1])
        if schema is None:
            raise SqlError(15135, "Object is invalid. Extended properties are not permitted on '%s'." % levels[1])
        cls, major, objtype, objname = 3, schema.schema_id, levels[0], levels[1]
        if levels[2]:
            o = db.find([levels[1], levels[3]])
            if o is None:
                raise SqlError(15135, "Object is invalid. Extended properties are not permitted on '%s.%s'." % (levels[1], levels[3]))
            cls, major, objtype, objname = 1, o.object_id, levels[2], levels[3]
            if levels[4]:
                minor = db.column(o, levels[5]).column_id if levels[4] == 'COLUMN' else 0
                objtype, objname = levels[4], levels[5]
    return a, levels, (cls, major, minor, objtype, objname)


def _xp_find(db, a, target):
    return next((p for p in db.ext_props if (p.cls, p.major_id, p.minor_id) == target[:3]
                 and (p.name or '').lower() == (a['name'] or '').lower()), None)


def add_extended_property(db, args):
    a, levels, (cls, major, minor, objtype, objname) = _xp_target(db, args)
    if _xp_find(db, a, (cls, major, minor)) is not None:
        raise SqlError(15233, "Property cannot be added. Property '%s' already exists for '%s'." % (a['name'], objname))
    db.ext_props.append(Rec(cls=cls, major_id=major, minor_id=minor, name=a['name'], value=a['value'], levels=levels,
                            objtype=objtype, objname=objname))
    db.dirty = True
    return None


def change_extended_property(db, args, drop):
    """sp_updateextendedproperty / sp_dropextendedproperty."""
    a, _, target = _xp_target(db, args)
    p = _xp_find(db, a, target)
    if p is None:
        raise SqlError(15217, "Property cannot be updated or deleted. Property '%s' does not exist for '%s'." % (a['name'], target[4]))
    if drop:
        db.ext_props.remove(p)
    else:
        p.value = a['value']
    db.dirty = True
    return None


def call_procedure(server, session, proc, args):
    """An RPC by procedure name (CommandType.StoredProcedure): [(name without @, value)] -> results as execute_batch."""
    name = proc.split('.')[-1].strip('[]').lower()
    with server.lock:
        server.session = session
        try:
            if name not in EXEC:
                raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
            result = EXEC[name](server.database(session.database), [((n or '').lstrip('@').lower() or None, v) for n, v in args])
            return [result] if result is not None else []
        except SqlError as e:
            return [('error', e)]
        finally:
            server.session = None


EXEC = {
    'sp_addextendedproperty': add_extended_property,
    'sp_updateextendedproperty': lambda db, args: change_extended_property(db, args, False),
    'sp_dropextendedproperty': lambda db, args: change_extended_property(db, args, True),
    'sp_addrolemember': lambda db, args: _add_member(db, args[0][1], args[1][1]),
}

#: statement start (lower-case words, without OR ALTER / UNIQUE / CLUSTERED) -> handler
DDL = [
    ('create table', create_table), ('alter table', alter_table), ('create index', create_index),
    ('create schema', create_schema), ('create view', create_module), ('create procedure', create_module),
    ('create proc', create_module), ('create function', create_module), ('create trigger', create_module),
    ('alter view', create_module), ('alter procedure', create_module), ('alter proc', create_module),
    ('alter function', create_module), ('alter trigger', create_module), ('create user', create_principal),
    ('create role', create_principal), ('alter role', alter_role), ('create type', create_type),
    ('create synonym', create_synonym), ('create sequence', create_sequence), ('drop', drop),
]
