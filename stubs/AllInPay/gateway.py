#!/usr/bin/env python3
"""Stand-in for the AllInPay (通联) unified-order gateway (vsp.allinpay.com/apiweb/unitorder) that the till's
PayBalanceHelper posts to for 易支付. It listens on 127.0.0.1 only; the till finds it through the AllInPayApiUrl
setting (Pos_Touch.exe.config), e.g. http://127.0.0.1:8092/apiweb/unitorder.

    python3 stubs/AllInPay/gateway.py 8092 build/allinpay-gateway.json [appkey]

Calls (form posts, amounts in fen): <base>/scanqrpay (authcode, trxamt, reqsn), <base>/query (reqsn or trxid),
<base>/cancel and <base>/refund (trxamt, reqsn, oldreqsn or oldtrxid). Every call must carry cusid, appid and an
MD5 sign over the sorted fields plus key=<appkey> (the appkey the gateway was started with, default the one in the
ERP stand-in's seed); a wrong sign gives retcode FAIL. Answers come from the request and the saved state:
  - a payment code is 18 digits starting 10..15 (WeChat), 25..30 (Alipay) or 62 (UnionPay), usable once;
  - a reqsn already used gives retcode FAIL;
  - 1000.00 or more waits for the payer's password (trxstatus 2008); the next query finds it paid (0000);
  - each payer (last 4 digits of the code) has 5000.00 (trxstatus 3051 above that);
  - a refund or cancel needs a paid order and may not exceed what is left of it (trxstatus 3999).
"""
import hashlib, json, os, re, sys, threading, time, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

port, path = int(sys.argv[1]), sys.argv[2]
appkey = sys.argv[3] if len(sys.argv) > 3 else "allinpay-demo-key"
lock = threading.Lock()
state = json.load(open(path, encoding="utf-8")) if os.path.exists(path) else {"orders": {}, "payers": {}, "codes": []}


def save():
    with open(path, "w", encoding="utf-8") as f:
        json.dump(state, f, ensure_ascii=False, indent=1)


def sign(fields):
    text = "&".join("%s=%s" % (k, v) for k, v in sorted(dict(fields, key=appkey).items()) if v != "" and k != "sign")
    return hashlib.md5(text.encode("utf-8")).hexdigest().upper()


def find(form, prefix=""):
    for reqsn, order in state["orders"].items():
        if reqsn == form.get(prefix + "reqsn") or order["trxid"] == form.get(prefix + "trxid"):
            return reqsn, order
    return None, None


def new_order(form, kind, amount, status, **extra):
    trxid = time.strftime("%y%m%d") + "%08d" % (len(state["orders"]) + 1)
    state["orders"][form["reqsn"]] = order = dict(kind=kind, trxid=trxid, amount=amount, refunded=0, status=status, **extra)
    return order


def answer(order, reqsn, errmsg=""):
    return dict(retcode="SUCCESS", trxid=order["trxid"], reqsn=reqsn, trxstatus=order["status"], errmsg=errmsg,
                fintime=time.strftime("%Y%m%d%H%M%S") if order["status"] == "0000" else "")


def scanqrpay(form, amount):
    code = form.get("authcode", "")
    if not re.fullmatch(r"(1[0-5]|2[5-9]|30|62)\d{16}", code) or code in state["codes"]:
        return dict(retcode="SUCCESS", trxid="", reqsn=form["reqsn"], trxstatus="3045", errmsg="付款码无效")
    state["codes"].append(code)
    payer = code[-4:]
    left = state["payers"].get(payer, 500000)
    if amount > left:
        order = new_order(form, "pay", amount, "3051", payer=payer)
        return answer(order, form["reqsn"], "余额不足")
    waiting = amount >= 100000
    order = new_order(form, "pay", amount, "2008" if waiting else "0000", payer=payer)
    if not waiting:
        state["payers"][payer] = left - amount
    return answer(order, form["reqsn"])


def query(form, amount):
    reqsn, order = find(form)
    if order is None:
        return dict(retcode="SUCCESS", trxstatus="1001", errmsg="交易不存在")
    if order["status"] == "2008":  # the payer has entered the password meanwhile
        left = state["payers"].get(order["payer"], 500000)
        order["status"] = "3051" if order["amount"] > left else "0000"
        if order["status"] == "0000":
            state["payers"][order["payer"]] = left - order["amount"]
    return answer(order, reqsn)


def give_back(form, amount, kind):
    oldreqsn, old = find(form, "old")
    if old is None or old["kind"] != "pay" or old["status"] != "0000":
        return dict(retcode="SUCCESS", trxid="", reqsn=form["reqsn"], trxstatus="3999", errmsg="原交易不存在或未成功")
    if amount > old["amount"] - old["refunded"]:
        return dict(retcode="SUCCESS", trxid="", reqsn=form["reqsn"], trxstatus="3999", errmsg="退款金额超过可退金额")
    old["refunded"] += amount
    state["payers"][old["payer"]] = state["payers"].get(old["payer"], 500000) + amount
    return answer(new_order(form, kind, amount, "0000", oldreqsn=oldreqsn), form["reqsn"])


CALLS = {"scanqrpay": scanqrpay, "query": query,
         "cancel": lambda f, a: give_back(f, a, "cancel"), "refund": lambda f, a: give_back(f, a, "refund")}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        call = self.path.rstrip("/").rsplit("/", 1)[-1]
        with lock:
            if call not in CALLS:
                result = dict(retcode="FAIL", retmsg="不支持的接口")
            elif not form.get("cusid") or not form.get("appid") or form.get("sign") != sign(form):
                result = dict(retcode="FAIL", retmsg="签名验证失败")
            elif call != "query" and (not form.get("reqsn") or form["reqsn"] in state["orders"]):
                result = dict(retcode="FAIL", retmsg="商户订单号重复或为空")
            elif call != "query" and not re.fullmatch(r"[1-9]\d*", form.get("trxamt", "")):
                result = dict(retcode="FAIL", retmsg="交易金额无效")
            else:
                result = CALLS[call](form, int(form.get("trxamt") or 0))
                result.update(cusid=form["cusid"], appid=form["appid"])
                save()
        result["randomstr"] = str(int(time.time() * 1000))
        result["sign"] = sign(result)
        data = json.dumps(result, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


print("AllInPay gateway stand-in on http://127.0.0.1:%d/apiweb/unitorder, state in %s" % (port, path), flush=True)
ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
