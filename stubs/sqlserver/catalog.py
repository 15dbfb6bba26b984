"""Catalog of the SQL Server stand-in (see server.py): the sys views and information_schema views.

Each view is a real SQLite table in the database's attached `sys` (or `information_schema`) store, refilled
from the database's model (engine.Database) whenever DDL has run; object_id values come from the model and
stay stable. Unqualified compatibility views (sysdatabases, sysfiles ...) live in `sys` too, so SQLite's
name search finds them. Server-wide views (SERVER_LEVEL) are copied into every database.

Views and their columns (type codes: s nvarchar, c char, i int, h smallint, t tinyint, b bit, d datetime,
x varbinary, v sql_variant sent as nvarchar); to add one, add an entry to VIEWS with a row function:
  sys.databases      name database_id source_database_id owner_sid create_date compatibility_level
                     collation_name user_access user_access_desc is_read_only is_auto_close_on is_auto_shrink_on
                     state state_desc is_in_standby snapshot_isolation_state is_read_committed_snapshot_on
                     recovery_model recovery_model_desc page_verify_option page_verify_option_desc
                     is_auto_create_stats_on is_auto_update_stats_on is_ansi_null_default_on is_ansi_nulls_on
                     is_ansi_padding_on is_ansi_warnings_on is_arithabort_on is_concat_null_yields_null_on
                     is_numeric_roundabort_on is_quoted_identifier_on is_recursive_triggers_on
                     is_cursor_close_on_commit_on is_local_cursor_default is_fulltext_enabled is_trustworthy_on
                     is_broker_enabled containment
  sysdatabases       name dbid sid mode status status2 crdate reserved category cmptlevel filename version
  sys.schemas        name schema_id principal_id
  sys.objects        name object_id principal_id schema_id parent_object_id type type_desc create_date
                     modify_date is_ms_shipped is_published is_schema_published   (OBJECT_COLS)
  sys.tables         OBJECT_COLS + lob_data_space_id max_column_id_used uses_ansi_nulls is_replicated
                     text_in_row_limit large_value_types_out_of_row lock_escalation lock_escalation_desc
                     is_filetable temporal_type is_memory_optimized
  sys.views          OBJECT_COLS + with_check_option is_date_correlation_view has_opaque_metadata
  sys.procedures     OBJECT_COLS + is_auto_executed
  sys.synonyms       OBJECT_COLS + base_object_name
  sys.sequences      OBJECT_COLS + start_value increment minimum_value maximum_value is_cycling is_cached
                     cache_size system_type_id user_type_id precision scale current_value
  sys.columns        object_id name column_id system_type_id user_type_id max_length precision scale
                     collation_name is_nullable is_ansi_padded is_rowguidcol is_identity is_computed
                     is_filestream is_replicated is_xml_document xml_collection_id default_object_id
                     rule_object_id is_sparse is_column_set
  sys.identity_columns  object_id name column_id seed_value increment_value last_value
  sys.types          name system_type_id user_type_id schema_id principal_id max_length precision scale
                     collation_name is_nullable is_user_defined is_assembly_type default_object_id
                     rule_object_id is_table_type   (the system types, then the alias types)
  sys.indexes        object_id name index_id type type_desc is_unique data_space_id ignore_dup_key
                     is_primary_key is_unique_constraint fill_factor is_padded is_disabled is_hypothetical
                     allow_row_locks allow_page_locks has_filter filter_definition
  sys.partitions     partition_id object_id index_id partition_number hobt_id rows data_compression
                     (one partition per index, or per heap)
  sys.index_columns  object_id index_id index_column_id column_id key_ordinal partition_ordinal
                     is_descending_key is_included_column
  sys.key_constraints      OBJECT_COLS + unique_index_id is_system_named is_enforced
  sys.foreign_keys         OBJECT_COLS + referenced_object_id key_index_id is_disabled is_not_for_replication
                           is_not_trusted delete_referential_action delete_referential_action_desc
                           update_referential_action update_referential_action_desc is_system_named
  sys.foreign_key_columns  constraint_object_id constraint_column_id parent_object_id parent_column_id
                           referenced_object_id referenced_column_id
  sys.default_constraints  OBJECT_COLS + parent_column_id definition is_system_named
  sys.check_constraints    OBJECT_COLS + is_disabled is_not_for_replication is_not_trusted parent_column_id
                           definition uses_database_collation is_system_named
  sys.sql_modules    object_id definition uses_ansi_nulls uses_quoted_identifier is_schema_bound
                     uses_database_collation is_recompiled null_on_null_input execute_as_principal_id
  sys.triggers       name object_id parent_class parent_class_desc parent_id type type_desc create_date
                     modify_date is_ms_shipped is_disabled is_not_for_replication is_instead_of_trigger
  sys.database_principals  name principal_id type type_desc default_schema_name create_date modify_date
                           owning_principal_id sid is_fixed_role authentication_type authentication_type_desc
  sys.database_role_members  role_principal_id member_principal_id
  sys.extended_properties    class class_desc major_id minor_id name value
  sys.xp_rows        (behind ::fn_listextendedproperty) level0type level0name level1type level1name
                     level2type level2name objtype objname name value
  sys.server_principals  name principal_id sid type type_desc is_disabled create_date modify_date
                         default_database_name default_language_name credential_id owning_principal_id
                         is_fixed_role                                        (LOGIN_COLS)
  sys.sql_logins     LOGIN_COLS + is_policy_checked is_expiration_checked password_hash
  sys.server_permissions  class class_desc major_id minor_id grantee_principal_id grantor_principal_id type
                          permission_name state state_desc
  sys.computed_columns      object_id name column_id definition is_persisted   (empty: no computed columns)
  sys.database_permissions  class class_desc major_id minor_id grantee_principal_id grantor_principal_id type
                            permission_name state state_desc                    (empty: no GRANT)
  sys.credentials    name credential_id credential_identity create_date modify_date
  sys.certificates / sys.asymmetric_keys   name principal_id sid
  syslogins          loginname name sid language dbname isntname isntgroup isntuser sysadmin status
                     createdate password
  syslanguages       langid name alias dateformat datefirst lcid
  sysfiles           fileid groupid size maxsize growth status perf name filename
  sysfilegroups      groupid allocpolicy status groupname
  sys.filegroups     name data_space_id type type_desc is_default is_system is_read_only
  information_schema.tables   TABLE_CATALOG TABLE_SCHEMA TABLE_NAME TABLE_TYPE
  information_schema.columns  TABLE_CATALOG TABLE_SCHEMA TABLE_NAME COLUMN_NAME ORDINAL_POSITION
                              COLUMN_DEFAULT IS_NULLABLE DATA_TYPE CHARACTER_MAXIMUM_LENGTH
                              CHARACTER_OCTET_LENGTH NUMERIC_PRECISION NUMERIC_PRECISION_RADIX NUMERIC_SCALE
                              DATETIME_PRECISION CHARACTER_SET_NAME COLLATION_NAME
"""

COLLATION = 'SQL_Latin1_General_CP1_CI_AS'

#: name: (system_type_id, user_type_id, max_length, precision, scale, collatable)
TYPES = {
    'image': (34, 34, 16, 0, 0, 0), 'text': (35, 35, 16, 0, 0, 1), 'uniqueidentifier': (36, 36, 16, 0, 0, 0),
    'date': (40, 40, 3, 10, 0, 0), 'time': (41, 41, 5, 16, 7, 0), 'datetime2': (42, 42, 8, 27, 7, 0),
    'datetimeoffset': (43, 43, 10, 34, 7, 0), 'tinyint': (48, 48, 1, 3, 0, 0), 'smallint': (52, 52, 2, 5, 0, 0),
    'int': (56, 56, 4, 10, 0, 0), 'smalldatetime': (58, 58, 4, 16, 0, 0), 'real': (59, 59, 4, 24, 0, 0),
    'money': (60, 60, 8, 19, 4, 0), 'datetime': (61, 61, 8, 23, 3, 0), 'float': (62, 62, 8, 53, 0, 0),
    'sql_variant': (98, 98, 8016, 0, 0, 0), 'ntext': (99, 99, 16, 0, 0, 1), 'bit': (104, 104, 1, 1, 0, 0),
    'decimal': (106, 106, 17, 38, 38, 0), 'numeric': (108, 108, 17, 38, 38, 0),
    'smallmoney': (122, 122, 4, 10, 4, 0), 'bigint': (127, 127, 8, 19, 0, 0), 'varbinary': (165, 165, 8000, 0, 0, 0),
    'varchar': (167, 167, 8000, 0, 0, 1), 'binary': (173, 173, 8000, 0, 0, 0), 'char': (175, 175, 8000, 0, 0, 1),
    'timestamp': (189, 189, 8, 0, 0, 0), 'nvarchar': (231, 231, 8000, 0, 0, 1), 'nchar': (239, 239, 8000, 0, 0, 1),
    'xml': (241, 241, -1, 0, 0, 0), 'sysname': (231, 256, 256, 0, 0, 1),
}

TYPE_DESC = {
    'U': 'USER_TABLE', 'V': 'VIEW', 'P': 'SQL_STORED_PROCEDURE', 'FN': 'SQL_SCALAR_FUNCTION',
    'IF': 'SQL_INLINE_TABLE_VALUED_FUNCTION', 'TF': 'SQL_TABLE_VALUED_FUNCTION', 'TR': 'SQL_TRIGGER',
    'PK': 'PRIMARY_KEY_CONSTRAINT', 'UQ': 'UNIQUE_CONSTRAINT', 'F': 'FOREIGN_KEY_CONSTRAINT',
    'C': 'CHECK_CONSTRAINT', 'D': 'DEFAULT_CONSTRAINT', 'SN': 'SYNONYM', 'SO': 'SEQUENCE_OBJECT',
}

ACTIONS = ['NO_ACTION', 'CASCADE', 'SET_NULL', 'SET_DEFAULT']

SQL_TYPES = {'s': 'nvarchar COLLATE NOCASE', 'c': 'char COLLATE NOCASE', 'v': 'nvarchar COLLATE NOCASE',
             'i': 'int', 'h': 'smallint', 't': 'tinyint', 'b': 'bit', 'd': 'datetime', 'x': 'varbinary'}

OBJECT_COLS = ('name:s object_id:i principal_id:i schema_id:i parent_object_id:i type:c type_desc:s create_date:d '
               'modify_date:d is_ms_shipped:b is_published:b is_schema_published:b ')

LOGIN_COLS = ('name:s principal_id:i sid:x type:c type_desc:s is_disabled:b create_date:d modify_date:d '
              'default_database_name:s default_language_name:s credential_id:i owning_principal_id:i is_fixed_role:b ')

SERVER_LEVEL = {'databases', 'sysdatabases', 'server_principals', 'sql_logins', 'server_permissions',
                'credentials', 'certificates', 'asymmetric_keys', 'syslogins', 'syslanguages'}


def _obj(o):
    return (o.name, o.object_id, None, o.schema_id, o.parent_id, o.type, TYPE_DESC.get(o.type, ''),
            o.create_date, o.create_date, 0, 0, 0)


def _of(db, *types):
    return [o for o in sorted(db.objects.values(), key=lambda o: o.object_id) if o.type in types]


def databases(db):
    for d in db.server.databases():
        yield (d.name, d.db_id, None, b'\x01', d.create_date, 150, COLLATION, 0, 'MULTI_USER', 0, 0, 0, 0, 'ONLINE',
               0, 0, 0, 3, 'SIMPLE', 2, 'CHECKSUM', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0)


def sysdatabases(db):
    for d in db.server.databases():
        yield (d.name, d.db_id, b'\x01', 0, 65544, 1090520064, d.create_date, d.create_date, 0, 150,
               '/var/opt/mssql/data/%s.mdf' % d.name, 904)


def schemas(db):
    for s in db.schemas:
        yield (s.name, s.schema_id, s.principal_id)


def objects(db):
    return (_obj(o) for o in _of(db, *TYPE_DESC))


def tables(db):
    for o in _of(db, 'U'):
        yield _obj(o) + (1, max([c.column_id for c in o.columns] or [0]), 1, 0, 0, 1, 0, 'TABLE', 0, 0, 0)


def views(db):
    return (_obj(o) + (0, 0, 0) for o in _of(db, 'V'))


def procedures(db):
    return (_obj(o) + (0,) for o in _of(db, 'P'))


def synonyms(db):
    return (_obj(o) + (o.base_object_name,) for o in _of(db, 'SN'))


def sequences(db):
    for o in _of(db, 'SO'):
        yield _obj(o) + (str(o.start_value), str(o.increment), str(o.minimum_value), str(o.maximum_value), o.is_cycling,
                         o.is_cached, o.cache_size, o.system_type_id, o.user_type_id, o.precision, o.scale,
                         str(o.start_value))


def columns(db):
    for o in _of(db, 'U', 'V'):
        for c in o.columns:
            t = TYPES.get(c.type, TYPES['sql_variant'])
            yield (o.object_id, c.name, c.column_id, t[0], getattr(c, 'user_type_id', None) or t[1], c.max_length, c.precision, c.scale,
                   COLLATION if t[5] else None, c.nullable, 1 if t[5] else 0, 0, 1 if c.identity else 0, 0, 0, 0,
                   0, 0, c.default_id, 0, 0, 0)


def identity_columns(db):
    for o in _of(db, 'U'):
        for c in o.columns:
            if c.identity:
                yield (o.object_id, c.name, c.column_id, c.identity[0], c.identity[1], db.last_identity(o, c))


def types(db):
    for name, t in sorted(TYPES.items(), key=lambda kv: kv[1][1]):
        yield (name, t[0], t[1], 4, None, t[2], t[3], t[4], COLLATION if t[5] else None, 1, 0, 0, 0, 0, 0)
    for u in db.types:
        t = TYPES[u.base]
        yield (u.name, t[0], u.user_type_id, u.schema_id, None, u.max_length, u.precision, u.scale,
               COLLATION if t[5] else None, u.nullable, 1, 0, 0, 0, 0)


def indexes(db):
    for o in _of(db, 'U'):
        rows = [i for i in db.indexes if i.object_id == o.object_id]
        if not any(i.index_id == 1 for i in rows):
            yield (o.object_id, None, 0, 0, 'HEAP', 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, None)
        for i in rows:
            yield (o.object_id, i.name, i.index_id, i.type, 'CLUSTERED' if i.type == 1 else 'NONCLUSTERED',
                   i.is_unique, 1, 0, i.is_pk, i.is_uq, 0, 0, 0, 0, 1, 1, 0, None)


def partitions(db):
    for o in _of(db, 'U'):
        rows = db.conn.execute('SELECT count(*) FROM "%s"."%s"' % (db.alias(o.schema_id), o.name)).fetchone()[0]
        ids = sorted(i.index_id for i in db.indexes if i.object_id == o.object_id)
        for index_id in ([] if 1 in ids else [0]) + ids:
            yield (o.object_id * 100 + index_id, o.object_id, index_id, 1, o.object_id * 100 + index_id, rows, 0)


def index_columns(db):
    for i in db.indexes:
        for n, (col, desc) in enumerate(i.columns, 1):
            yield (i.object_id, i.index_id, n, col, n, 0, desc, 0)


def key_constraints(db):
    return (_obj(o) + (o.unique_index_id, o.system_named, 1) for o in _of(db, 'PK', 'UQ'))


def foreign_keys(db):
    for o in _of(db, 'F'):
        yield _obj(o) + (o.referenced_id, o.key_index_id, 0, 0, 0, o.delete_action, ACTIONS[o.delete_action],
                         o.update_action, ACTIONS[o.update_action], o.system_named)


def foreign_key_columns(db):
    for o in _of(db, 'F'):
        for n, (pc, rc) in enumerate(o.cols, 1):
            yield (o.object_id, n, o.parent_id, pc, o.referenced_id, rc)


def default_constraints(db):
    return (_obj(o) + (o.parent_column_id, o.definition, o.system_named) for o in _of(db, 'D'))


def check_constraints(db):
    return (_obj(o) + (0, 0, 0, o.parent_column_id, o.definition, 1, o.system_named) for o in _of(db, 'C'))


def sql_modules(db):
    for o in _of(db, 'V', 'P', 'FN', 'IF', 'TF', 'TR'):
        yield (o.object_id, o.definition, 1, 1, 0, 1, 0, 0, None)


def triggers(db):
    for o in _of(db, 'TR'):
        yield (o.name, o.object_id, 1, 'OBJECT_OR_COLUMN', o.parent_id, 'TR', 'SQL_TRIGGER', o.create_date,
               o.create_date, 0, 0, 0, o.is_instead_of)


def database_principals(db):
    for p in db.principals:
        yield (p.name, p.principal_id, p.type, {'S': 'SQL_USER', 'R': 'DATABASE_ROLE'}.get(p.type, p.type),
               p.default_schema, db.create_date, db.create_date, p.owner_id, p.sid, p.fixed,
               0 if p.type == 'R' else 1, 'NONE' if p.type == 'R' else 'INSTANCE')


def database_role_members(db):
    return iter(db.role_members)


def extended_properties(db):
    for p in db.ext_props:
        yield (p.cls, ['DATABASE', 'OBJECT_OR_COLUMN', 'PARAMETER', 'SCHEMA'][p.cls], p.major_id, p.minor_id,
               p.name, p.value)


def xp_rows(db):
    for p in db.ext_props:
        yield p.levels + (p.objtype, p.objname, p.name, p.value)


def _logins(db):
    for n, (name, login) in enumerate(sorted(db.server.logins.items()), 1):
        yield (name, n, login.sid, 'S', 'SQL_LOGIN', 0, db.server.start, db.server.start, 'master', 'us_english',
               None, 1, 0)


def server_principals(db):
    for row in _logins(db):
        yield row
    yield ('public', 2, b'\x02', 'R', 'SERVER_ROLE', 0, db.server.start, db.server.start, None, None, None, 1, 0)
    yield ('sysadmin', 3, b'\x03', 'R', 'SERVER_ROLE', 0, db.server.start, db.server.start, None, None, None, 1, 1)


def sql_logins(db):
    return (row + (0, 0, None) for row in _logins(db))


def syslogins(db):
    for row in _logins(db):
        yield (row[0], row[0], row[2], 'us_english', 'master', 0, 0, 0, 1, 9, db.server.start, None)


def nothing(db):
    return iter(())


def syslanguages(db):
    yield (0, 'us_english', 'English', 'mdy', 7, 1033)


def sysfiles(db):
    yield (1, 1, 1024, -1, 8192, 2, 0, db.name, '/var/opt/mssql/data/%s.mdf' % db.name)
    yield (2, 0, 1024, 268435456, 10, 1048642, 0, db.name + '_log', '/var/opt/mssql/data/%s_log.ldf' % db.name)


def sysfilegroups(db):
    yield (1, 0, 16, 'PRIMARY')


def filegroups(db):
    yield ('PRIMARY', 1, 'FG', 'ROWS_FILEGROUP', 1, 0, 0)


def is_tables(db):
    for o in _of(db, 'U', 'V'):
        yield (db.name, db.schema_name(o.schema_id), o.name, 'BASE TABLE' if o.type == 'U' else 'VIEW')


def is_columns(db):
    for o in _of(db, 'U', 'V'):
        for c in o.columns:
            t = TYPES.get(c.type, TYPES['sql_variant'])
            chars = None
            if t[5] or c.type in ('varbinary', 'binary'):
                chars = -1 if c.max_length == -1 else (c.max_length // 2 if c.type in ('nvarchar', 'nchar') else c.max_length)
            numeric = c.type in ('tinyint', 'smallint', 'int', 'bigint', 'decimal', 'numeric', 'money', 'smallmoney', 'float', 'real')
            default = db.objects[c.default_id].definition if c.default_id else None
            yield (db.name, db.schema_name(o.schema_id), o.name, c.name, c.column_id, default,
                   'YES' if c.nullable else 'NO', c.type, chars, None if chars is None else (chars if chars < 0 or c.type not in ('nvarchar', 'nchar') else chars * 2),
                   c.precision if numeric else None, (2 if c.type in ('float', 'real') else 10) if numeric else None,
                   c.scale if numeric else None, c.scale if c.type in ('datetime', 'datetime2', 'time', 'date', 'smalldatetime') else None,
                   'UNICODE' if c.type in ('nvarchar', 'nchar') else ('iso_1' if t[5] else None), COLLATION if t[5] else None)


#: view name -> (columns "name:code ...", row function)
VIEWS = {
    'sys.databases': ('name:s database_id:i source_database_id:i owner_sid:x create_date:d compatibility_level:t '
                      'collation_name:s user_access:t user_access_desc:s is_read_only:b is_auto_close_on:b '
                      'is_auto_shrink_on:b state:t state_desc:s is_in_standby:b snapshot_isolation_state:t '
                      'is_read_committed_snapshot_on:b recovery_model:t recovery_model_desc:s page_verify_option:t '
                      'page_verify_option_desc:s is_auto_create_stats_on:b is_auto_update_stats_on:b '
                      'is_ansi_null_default_on:b is_ansi_nulls_on:b is_ansi_padding_on:b is_ansi_warnings_on:b '
                      'is_arithabort_on:b is_concat_null_yields_null_on:b is_numeric_roundabort_on:b '
                      'is_quoted_identifier_on:b is_recursive_triggers_on:b is_cursor_close_on_commit_on:b '
                      'is_local_cursor_default:b is_fulltext_enabled:b is_trustworthy_on:b is_broker_enabled:b '
                      'containment:t', databases),
    'sys.sysdatabases': ('name:s dbid:h sid:x mode:h status:i status2:i crdate:d reserved:d category:i cmptlevel:t '
                         'filename:s version:h', sysdatabases),
    'sys.schemas': ('name:s schema_id:i principal_id:i', schemas),
    'sys.objects': (OBJECT_COLS, objects),
    'sys.tables': (OBJECT_COLS + 'lob_data_space_id:i max_column_id_used:i uses_ansi_nulls:b is_replicated:b '
                   'text_in_row_limit:i large_value_types_out_of_row:b lock_escalation:t lock_escalation_desc:s '
                   'is_filetable:b temporal_type:t is_memory_optimized:b', tables),
    'sys.views': (OBJECT_COLS + 'with_check_option:b is_date_correlation_view:b has_opaque_metadata:b', views),
    'sys.procedures': (OBJECT_COLS + 'is_auto_executed:b', procedures),
    'sys.synonyms': (OBJECT_COLS + 'base_object_name:s', synonyms),
    'sys.sequences': (OBJECT_COLS + 'start_value:v increment:v minimum_value:v maximum_value:v is_cycling:b '
                      'is_cached:b cache_size:i system_type_id:t user_type_id:i precision:t scale:t current_value:v',
                      sequences),
    'sys.columns': ('object_id:i name:s column_id:i system_type_id:t user_type_id:i max_length:h precision:t '
                    'scale:t collation_name:s is_nullable:b is_ansi_padded:b is_rowguidcol:b is_identity:b '
                    'is_computed:b is_filestream:b is_replicated:b is_xml_document:b xml_collection_id:i '
                    'default_object_id:i rule_object_id:i is_sparse:b is_column_set:b', columns),
    'sys.identity_columns': ('object_id:i name:s column_id:i seed_value:i increment_value:i last_value:i',
                             identity_columns),
    'sys.types': ('name:s system_type_id:t user_type_id:i schema_id:i principal_id:i max_length:h precision:t '
                  'scale:t collation_name:s is_nullable:b is_user_defined:b is_assembly_type:b default_object_id:i '
                  'rule_object_id:i is_table_type:b', types),
    'sys.indexes': ('object_id:i name:s index_id:i type:t type_desc:s is_unique:b data_space_id:i ignore_dup_key:b '
                    'is_primary_key:b is_unique_constraint:b fill_factor:t is_padded:b is_disabled:b '
                    'is_hypothetical:b allow_row_locks:b allow_page_locks:b has_filter:b filter_definition:s',
                    indexes),
    'sys.partitions': ('partition_id:i object_id:i index_id:i partition_number:i hobt_id:i rows:i '
                       'data_compression:t', partitions),
    'sys.index_columns': ('object_id:i index_id:i index_column_id:i column_id:i key_ordinal:t partition_ordinal:t '
                          'is_descending_key:b is_included_column:b', index_columns),
    'sys.key_constraints': (OBJECT_COLS + 'unique_index_id:i is_system_named:b is_enforced:b', key_constraints),
    'sys.foreign_keys': (OBJECT_COLS + 'referenced_object_id:i key_index_id:i is_disabled:b '
                         'is_not_for_replication:b is_not_trusted:b delete_referential_action:t '
                         'delete_referential_action_desc:s update_referential_action:t '
                         'update_referential_action_desc:s is_system_named:b', foreign_keys),
    'sys.foreign_key_columns': ('constraint_object_id:i constraint_column_id:i parent_object_id:i parent_column_id:i '
                                'referenced_object_id:i referenced_column_id:i', foreign_key_columns),
    'sys.default_constraints': (OBJECT_COLS + 'parent_column_id:i definition:s is_system_named:b', default_constraints),
    'sys.check_constraints': (OBJECT_COLS + 'is_disabled:b is_not_for_replication:b is_not_trusted:b '
                              'parent_column_id:i definition:s uses_database_collation:b is_system_named:b',
                              check_constraints),
    'sys.sql_modules': ('object_id:i definition:s uses_ansi_nulls:b uses_quoted_identifier:b is_schema_bound:b '
                        'uses_database_collation:b is_recompiled:b null_on_null_input:b execute_as_principal_id:i',
                        sql_modules),
    'sys.triggers': ('name:s object_id:i parent_class:t parent_class_desc:s parent_id:i type:c type_desc:s '
                     'create_date:d modify_date:d is_ms_shipped:b is_disabled:b is_not_for_replication:b '
                     'is_instead_of_trigger:b', triggers),
    'sys.database_principals': ('name:s principal_id:i type:c type_desc:s default_schema_name:s create_date:d '
                                'modify_date:d owning_principal_id:i sid:x is_fixed_role:b authentication_type:i '
                                'authentication_type_desc:s', database_principals),
    'sys.database_role_members': ('role_principal_id:i member_principal_id:i', database_role_members),
    'sys.extended_properties': ('class:t class_desc:s major_id:i minor_id:i name:s value:v', extended_properties),
    'sys.xp_rows': ('level0type:s level0name:s level1type:s level1name:s level2type:s level2name:s objtype:s '
                    'objname:s name:s value:v', xp_rows),
    'sys.server_principals': (LOGIN_COLS, server_principals),
    'sys.sql_logins': (LOGIN_COLS + 'is_policy_checked:b is_expiration_checked:b password_hash:x', sql_logins),
    'sys.server_permissions': ('class:t class_desc:s major_id:i minor_id:i grantee_principal_id:i '
                               'grantor_principal_id:i type:c permission_name:s state:c state_desc:s', nothing),
    'sys.computed_columns': ('object_id:i name:s column_id:i definition:s is_persisted:b', nothing),
    'sys.database_permissions': ('class:t class_desc:s major_id:i minor_id:i grantee_principal_id:i '
                                 'grantor_principal_id:i type:c permission_name:s state:c state_desc:s', nothing),
    'sys.credentials': ('name:s credential_id:i credential_identity:s create_date:d modify_date:d', nothing),
    'sys.certificates': ('name:s principal_id:i sid:x', nothing),
    'sys.asymmetric_keys': ('name:s principal_id:i sid:x', nothing),
    'sys.syslogins': ('loginname:s name:s sid:x language:s dbname:s isntname:i isntgroup:i isntuser:i sysadmin:i '
                      'status:h createdate:d password:s', syslogins),
    'sys.syslanguages': ('langid:h name:s alias:s dateformat:s datefirst:t lcid:i', syslanguages),
    'sys.sysfiles': ('fileid:h groupid:h size:i maxsize:i growth:i status:i perf:i name:s filename:s', sysfiles),
    'sys.sysfilegroups': ('groupid:h allocpolicy:h status:i groupname:s', sysfilegroups),
    'sys.filegroups': ('name:s data_space_id:i type:c type_desc:s is_default:b is_system:b is_read_only:b', filegroups),
    'information_schema.tables': ('TABLE_CATALOG:s TABLE_SCHEMA:s TABLE_NAME:s TABLE_TYPE:s', is_tables),
    'information_schema.columns': ('TABLE_CATALOG:s TABLE_SCHEMA:s TABLE_NAME:s COLUMN_NAME:s ORDINAL_POSITION:i '
                                   'COLUMN_DEFAULT:s IS_NULLABLE:s DATA_TYPE:s CHARACTER_MAXIMUM_LENGTH:i '
                                   'CHARACTER_OCTET_LENGTH:i NUMERIC_PRECISION:t NUMERIC_PRECISION_RADIX:h '
                                   'NUMERIC_SCALE:i DATETIME_PRECISION:h CHARACTER_SET_NAME:s COLLATION_NAME:s',
                                   is_columns),
}


def refresh(db):
    """Refills every catalog table of a database from its model."""
    conn = db.conn
    for view, (cols, rows) in VIEWS.items():
        schema, name = view.split('.')
        specs = [c.split(':') for c in cols.split()]
        if not conn.execute('SELECT 1 FROM "%s".sqlite_master WHERE name = ?' % schema, (name,)).fetchone():
            conn.execute('CREATE TABLE "%s"."%s" (%s)' % (schema, name, ', '.join(
                '"%s" %s' % (n, SQL_TYPES[t]) for n, t in specs)))
        conn.execute('DELETE FROM "%s"."%s"' % (schema, name))
        conn.executemany('INSERT INTO "%s"."%s" VALUES (%s)' % (schema, name, ', '.join('?' * len(specs))), list(rows(db)))
