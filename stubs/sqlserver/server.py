#!/usr/bin/env python3
"""Stand-in for SQL Server, a host these machines lack (Python 3 standard library only).

It speaks enough TDS 7.4 on 127.0.0.1 for the System.Data.SqlClient that Mono ships (PRELOGIN without
encryption, LOGIN7 with a SQL login, SQL batches, RPC sp_executesql with typed parameters, RPC of the
sp_*extendedproperty procedures by name, result sets, errors) and answers from SQLite: engine.py keeps the
databases and runs statements, tsql.py rewrites T-SQL for SQLite, catalog.py fills the sys and
information_schema views.

    python3 stubs/sqlserver/server.py --port 0 --init stubs/sqlserver/sample.sql

prints `READY <port>` once it listens. Login sa / password sa.
"""

import argparse
import datetime
import decimal
import os
import socketserver
import struct
import sys
import threading
import uuid

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))

import engine  # noqa: E402
from engine import SqlError, Typed  # noqa: E402

COLLATION = b'\x09\x04\xd0\x00\x34'
TDS_74 = 0x74000004
SERVER_NAME = 'localhost'
DAY0_1900 = datetime.date(1900, 1, 1)
KINDS = {'numeric': 'decimal', 'smallmoney': 'money', 'smalldatetime': 'datetime', 'real': 'float'}


# ---------------------------------------------------------------------------------------------------
# Token writers
# ---------------------------------------------------------------------------------------------------

def b_varchar(s):
    s = s or ''
    return bytes([len(s)]) + s.encode('utf-16-le')


def us_varchar(s):
    return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def env_change(kind, new, old):
    if kind == 7:
        body = bytes([kind, len(new)]) + new + bytes([len(old)]) + old
    else:
        body = bytes([kind]) + b_varchar(new) + b_varchar(old)
    return b'\xe3' + struct.pack('<H', len(body)) + body


def done(token, status, curcmd=0, count=0):
    return struct.pack('<BHHQ', token, status, curcmd, count)


def error(e):
    body = (struct.pack('<IBB', e.number, e.state, e.severity) + us_varchar(e.message) + b_varchar(SERVER_NAME)
            + b_varchar('') + struct.pack('<I', 1))
    return b'\xaa' + struct.pack('<H', len(body)) + body


def login_ack():
    body = b'\x01' + struct.pack('>I', TDS_74) + b_varchar('Microsoft SQL Server') + bytes([15, 0, 0x07, 0xD0])
    return b'\xad' + struct.pack('<H', len(body)) + body


# ---------------------------------------------------------------------------------------------------
# Result columns
# ---------------------------------------------------------------------------------------------------

def value_kind(v):
    if isinstance(v, Typed):
        return KINDS.get(v.kind, v.kind)
    if isinstance(v, bool):
        return 'bit'
    if isinstance(v, int):
        return 'int' if -2 ** 31 <= v < 2 ** 31 else 'bigint'
    if isinstance(v, float):
        return 'float'
    if isinstance(v, (bytes, bytearray, memoryview)):
        return 'varbinary'
    if isinstance(v, decimal.Decimal):
        return 'decimal'
    if isinstance(v, datetime.datetime):
        return 'datetime'
    if isinstance(v, datetime.date):
        return 'date'
    if isinstance(v, datetime.time):
        return 'time'
    if isinstance(v, uuid.UUID):
        return 'uniqueidentifier'
    return 'nvarchar'


def column_kind(values):
    """The TDS kind of a result column: the kind of its values (int widened to bigint or float)."""
    kind = None
    for v in values:
        if v is None:
            continue
        k = value_kind(v)
        if kind is None or kind == k:
            kind = k
        elif {kind, k} <= {'int', 'bigint', 'tinyint', 'smallint'}:
            kind = 'bigint'
        elif {kind, k} <= {'int', 'bigint', 'tinyint', 'smallint', 'float', 'bit'}:
            kind = 'float'
        else:
            kind = 'nvarchar'
    return kind or 'nvarchar'


def plain(v):
    return v.value if isinstance(v, Typed) else v


class Column(object):
    """One result column: its TYPE_INFO and its value encoder."""

    def __init__(self, name, values):
        self.name = name
        self.kind = column_kind(values)
        vals = [plain(v) for v in values if v is not None]
        self.scale = 0
        self.max = False
        if self.kind == 'decimal':
            self.scale = max([max(0, -decimal.Decimal(str(v)).as_tuple().exponent) for v in vals] + [0])
            self.scale = min(self.scale, 38)
        elif self.kind == 'nvarchar':
            self.max = any(len(str(v)) > 4000 for v in vals)
        elif self.kind == 'varbinary':
            self.max = any(len(bytes(v)) > 8000 for v in vals)

    def type_info(self):
        k = self.kind
        fixed = {'bit': b'\x68\x01', 'tinyint': b'\x26\x01', 'smallint': b'\x26\x02', 'int': b'\x26\x04',
                 'bigint': b'\x26\x08', 'float': b'\x6d\x08', 'money': b'\x6e\x08', 'datetime': b'\x6f\x08',
                 'datetime2': b'\x2a\x07', 'date': b'\x28', 'time': b'\x29\x07', 'uniqueidentifier': b'\x24\x10'}
        if k in fixed:
            return fixed[k]
        if k == 'decimal':
            return bytes([0x6a, 17, 38, self.scale])
        if k == 'varbinary':
            return b'\xa5' + struct.pack('<H', 0xFFFF if self.max else 8000)
        return b'\xe7' + struct.pack('<H', 0xFFFF if self.max else 8000) + COLLATION

    def metadata(self):
        return struct.pack('<IH', 0, 0x0001 | 0x0008) + self.type_info() + b_varchar(self.name)

    def encode(self, v):
        v = plain(v)
        k = self.kind
        if k in ('nvarchar', 'varbinary'):
            if v is None:
                return b'\xff' * 8 if self.max else b'\xff\xff'
            data = str(v).encode('utf-16-le') if k == 'nvarchar' else bytes(v) if not isinstance(v, str) else v.encode()
            if self.max:
                return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\x00' * 4
            return struct.pack('<H', len(data)) + data
        if v is None:
            return b'\x00'
        if k == 'bit':
            return b'\x01' + bytes([1 if v else 0])
        if k in ('tinyint', 'smallint', 'int', 'bigint'):
            size = {'tinyint': 1, 'smallint': 2, 'int': 4, 'bigint': 8}[k]
            return bytes([size]) + int(v).to_bytes(size, 'little', signed=k != 'tinyint')
        if k == 'float':
            return b'\x08' + struct.pack('<d', float(v))
        if k == 'money':
            m = int((decimal.Decimal(str(v)) * 10000).to_integral_value())
            return b'\x08' + struct.pack('<iI', m >> 32, m & 0xFFFFFFFF)
        if k == 'decimal':
            d = int(decimal.Decimal(str(v)).scaleb(self.scale).to_integral_value())
            return bytes([17, 1 if d >= 0 else 0]) + abs(d).to_bytes(16, 'little')
        if k == 'datetime':
            if not isinstance(v, datetime.datetime):
                v = datetime.datetime.combine(v, datetime.time())
            secs = v.hour * 3600 + v.minute * 60 + v.second + v.microsecond / 1e6
            days, ticks = (v.date() - DAY0_1900).days, int(round(secs * 300))
            if ticks >= 300 * 86400:
                days, ticks = days + 1, ticks - 300 * 86400
            return b'\x08' + struct.pack('<iI', days, ticks)
        if k == 'date':
            return b'\x03' + (v.toordinal() - 1).to_bytes(3, 'little')
        if k == 'time':
            return b'\x05' + time_units(v).to_bytes(5, 'little')
        if k == 'datetime2':
            return b'\x08' + time_units(v.time()).to_bytes(5, 'little') + (v.toordinal() - 1).to_bytes(3, 'little')
        if k == 'uniqueidentifier':
            return b'\x10' + v.bytes_le
        raise SqlError(50000, 'The stand-in cannot send a value of kind %s.' % k)


def time_units(t):
    return ((t.hour * 3600 + t.minute * 60 + t.second) * 1000000 + t.microsecond) * 10


def result_set(names, rows):
    cols = [Column(n, [r[i] for r in rows]) for i, n in enumerate(names)]
    out = [b'\x81' + struct.pack('<H', len(cols)) + b''.join(c.metadata() for c in cols)]
    for r in rows:
        out.append(b'\xd1' + b''.join(c.encode(v) for c, v in zip(cols, r)))
    return b''.join(out)


# ---------------------------------------------------------------------------------------------------
# Request readers
# ---------------------------------------------------------------------------------------------------

class Reader(object):
    """Reads little-endian values from a request payload."""

    def __init__(self, data, pos=0):
        self.data = data
        self.pos = pos

    def take(self, n):
        b = self.data[self.pos:self.pos + n]
        self.pos += n
        return b

    def unpack(self, fmt):
        v = struct.unpack_from('<' + fmt, self.data, self.pos)
        self.pos += struct.calcsize('<' + fmt)
        return v[0] if len(v) == 1 else v

    def plp(self):
        total = self.unpack('Q')
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        chunks = []
        while True:
            n = self.unpack('I')
            if n == 0:
                return b''.join(chunks)
            chunks.append(self.take(n))


FIXED_PARAM = {0x30: ('B', 1), 0x32: ('?', 1), 0x34: ('h', 2), 0x38: ('i', 4), 0x7F: ('q', 8), 0x3E: ('d', 8),
               0x3B: ('f', 4)}


def read_param(r):
    """One RPC parameter: (name, value)."""
    name = r.take(r.unpack('B') * 2).decode('utf-16-le')
    r.unpack('B')
    t = r.unpack('B')
    if t in FIXED_PARAM:
        return name, r.unpack(FIXED_PARAM[t][0])
    if t == 0x1F:
        return name, None
    if t in (0xE7, 0xA7, 0xEF, 0xAF, 0xA5, 0xAD):
        maxlen = r.unpack('H')
        if t not in (0xA5, 0xAD):
            r.take(5)
        if maxlen == 0xFFFF:
            raw = r.plp()
        else:
            n = r.unpack('H')
            raw = None if n == 0xFFFF else r.take(n)
        if raw is None or t in (0xA5, 0xAD):
            return name, raw
        return name, raw.decode('utf-16-le' if t in (0xE7, 0xEF) else 'latin-1')
    if t == 0xF1:
        r.take(1)
        raw = r.plp()
        return name, None if raw is None else raw.decode('utf-16-le')
    if t in (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24):
        r.unpack('B')
        n = r.unpack('B')
        if n == 0:
            return name, None
        raw = r.take(n)
        if t == 0x26:
            return name, int.from_bytes(raw, 'little', signed=n > 1)
        if t == 0x68:
            return name, bool(raw[0])
        if t == 0x6D:
            return name, struct.unpack('<d' if n == 8 else '<f', raw)[0]
        if t == 0x6E:
            m = struct.unpack('<iI', raw) if n == 8 else (0, struct.unpack('<i', raw)[0])
            return name, decimal.Decimal((m[0] << 32) + m[1] if n == 8 else m[1]) / 10000
        if t == 0x6F:
            if n == 8:
                days, ticks = struct.unpack('<iI', raw)
                return name, datetime.datetime.combine(DAY0_1900, datetime.time()) + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))
            days, mins = struct.unpack('<HH', raw)
            return name, datetime.datetime.combine(DAY0_1900, datetime.time()) + datetime.timedelta(days=days, minutes=mins)
        return name, uuid.UUID(bytes_le=bytes(raw))
    if t in (0x6A, 0x6C):
        r.unpack('B')
        _, scale = r.unpack('BB')
        n = r.unpack('B')
        if n == 0:
            return name, None
        raw = r.take(n)
        d = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
        return name, d if raw[0] else -d
    if t in (0x28, 0x29, 0x2A, 0x2B):
        scale = r.unpack('B') if t != 0x28 else 0
        n = r.unpack('B')
        if n == 0:
            return name, None
        raw = r.take(n)
        tlen = 0 if t == 0x28 else (3 if scale <= 2 else 4 if scale <= 4 else 5)
        date = datetime.date.fromordinal(int.from_bytes(raw[tlen:tlen + 3], 'little') + 1) if t != 0x29 else None
        if t == 0x28:
            return name, date
        micro = int.from_bytes(raw[:tlen], 'little') * 10 ** (6 - scale) if scale <= 6 else int.from_bytes(raw[:tlen], 'little') // 10 ** (scale - 6)
        tm = (datetime.datetime.min + datetime.timedelta(microseconds=micro)).time()
        return name, tm if t == 0x29 else datetime.datetime.combine(date, tm)
    raise SqlError(8016, 'The stand-in cannot read a parameter of TDS type 0x%02X.' % t)


def skip_headers(payload):
    return struct.unpack_from('<I', payload, 0)[0] if len(payload) >= 4 else 0


# ---------------------------------------------------------------------------------------------------
# Connection
# ---------------------------------------------------------------------------------------------------

class Handler(socketserver.BaseRequestHandler):
    """One client connection."""

    spids = [50]
    spid_lock = threading.Lock()

    def setup(self):
        with self.spid_lock:
            self.spids[0] += 1
            spid = self.spids[0]
        self.session = engine.Session(self.server.sql, spid)
        self.packet_size = 4096
        self.home = 'master'

    def recv(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError()
            data += chunk
        return data

    def read_message(self):
        payload, kind, status = b'', None, 0
        while True:
            head = self.recv(8)
            kind, status_part, length = head[0], head[1], struct.unpack('>H', head[2:4])[0]
            status |= status_part
            payload += self.recv(length - 8)
            if status_part & 0x01:
                return kind, status, payload

    def send(self, payload, kind=4):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        out = []
        for n, chunk in enumerate(chunks):
            last = n == len(chunks) - 1
            out.append(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, self.session.spid, (n + 1) % 256, 0) + chunk)
        self.request.sendall(b''.join(out))

    def handle(self):
        try:
            while True:
                kind, status, payload = self.read_message()
                if status & 0x08:
                    self.session.database = self.home
                if kind == 0x12:
                    self.prelogin()
                elif kind == 0x10:
                    if not self.login(payload):
                        return
                elif kind == 0x01:
                    text = payload[skip_headers(payload):].decode('utf-16-le')
                    self.reply(engine.execute_batch(self.server.sql, self.session, text), False)
                elif kind == 0x03:
                    self.rpc(payload)
                elif kind == 0x0E:
                    self.send(done(0xFD, 0))
                elif kind == 0x06:
                    self.send(done(0xFD, 0x20))
                else:
                    self.send(error(SqlError(4002, 'The stand-in does not handle TDS packet type 0x%02X.' % kind)) + done(0xFD, 0x02))
        except (EOFError, ConnectionError, OSError):
            pass

    def prelogin(self):
        options = [(0, struct.pack('>IH', 0x0F0007D0, 0)), (1, b'\x02'), (2, b'\x00'), (3, b'\x00' * 4), (4, b'\x00')]
        head, data, offset = b'', b'', 5 * len(options) + 1
        for token, value in options:
            head += struct.pack('>BHH', token, offset + len(data), len(value))
            data += value
        self.send(head + b'\xff' + data)

    def login(self, payload):
        def field(at):
            ib, cch = struct.unpack_from('<HH', payload, at)
            return payload[ib:ib + cch * 2]
        self.packet_size = max(512, min(32767, struct.unpack_from('<I', payload, 8)[0] or 4096))
        user = field(40).decode('utf-16-le')
        password = bytes((((b ^ 0xA5) & 0x0F) << 4) | ((b ^ 0xA5) >> 4) for b in field(44)).decode('utf-16-le')
        database = field(68).decode('utf-16-le') or 'master'
        server = self.server.sql
        login = server.logins.get(user.lower())
        failures = []
        if login is None or login.password != password:
            failures.append(SqlError(18456, "Login failed for user '%s'." % user, 14))
        else:
            db = server.database(database)
            if db is None:
                failures.append(SqlError(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11))
                failures.append(SqlError(18456, "Login failed for user '%s'." % user, 14))
        if failures:
            self.send(b''.join(error(e) for e in failures) + done(0xFD, 0x02))
            return False
        self.session.login = user
        self.session.database = self.home = db.name
        self.send(env_change(1, db.name, 'master') + env_change(7, COLLATION, b'') + env_change(2, 'us_english', '')
                  + login_ack() + env_change(4, str(self.packet_size), '4096') + done(0xFD, 0))
        return True

    def rpc(self, payload):
        r = Reader(payload, skip_headers(payload))
        try:
            n = r.unpack('H')
            proc = r.unpack('H') if n == 0xFFFF else r.take(n * 2).decode('utf-16-le')
            r.unpack('H')
            params = []
            while r.pos < len(payload) and payload[r.pos] not in (0x80, 0xFF):
                params.append(read_param(r))
            if proc not in (10, 'sp_executesql') and str(proc).lower() != 'sp_executesql':
                self.reply(engine.call_procedure(self.server.sql, self.session, str(proc), params), True)
                return
            sql = params[0][1] if params else ''
            values = dict((name, value) for name, value in params[2:])
        except SqlError as e:
            self.reply([('error', e)], True)
            return
        self.reply(engine.execute_batch(self.server.sql, self.session, sql, values), True)

    def reply(self, results, in_proc):
        token = 0xFF if in_proc else 0xFD
        parts = []
        failed = False
        for n, res in enumerate(results):
            more = 0x01 if (in_proc or n < len(results) - 1) else 0
            if res[0] == 'rows':
                try:
                    body = result_set(res[1], res[2])
                except (SqlError, ValueError, TypeError, OverflowError) as e:
                    err = e if isinstance(e, SqlError) else SqlError(50000, 'The stand-in cannot send this result: %s' % e)
                    parts.append(error(err) + done(token, 0x02 | more))
                    failed = True
                    continue
                parts.append(body + done(token, 0x10 | more, 0xC1, len(res[2])))
            elif res[0] == 'count':
                parts.append(done(token, (0x10 if res[1] is not None else 0) | more, 0, res[1] or 0))
            elif res[0] == 'use':
                parts.append(env_change(1, res[2], res[1]) + done(token, more))
            elif res[0] == 'error':
                sys.stderr.write('stand-in: error %d: %s\n' % (res[1].number, res[1].message))
                parts.append(error(res[1]) + done(token, 0x02 | more))
                failed = True
        if in_proc:
            parts.append(b'\x79' + struct.pack('<i', 0) + done(0xFE, 0x02 if failed else 0, 0xE0))
        elif not parts:
            parts.append(done(0xFD, 0))
        self.send(b''.join(parts))


class TdsServer(socketserver.ThreadingMixIn, socketserver.TCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    parser = argparse.ArgumentParser(description='Stand-in for SQL Server (TDS on 127.0.0.1, SQLite behind).')
    parser.add_argument('--port', type=int, default=1433, help='TCP port; 0 picks a free one')
    parser.add_argument('--init', help='T-SQL script (GO-separated batches) to run at start')
    args = parser.parse_args()
    sql = engine.Server()
    if args.init:
        engine.run_script(sql, args.init)
    server = TdsServer(('127.0.0.1', args.port), Handler)
    server.sql = sql
    print('READY %d' % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
