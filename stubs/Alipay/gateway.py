#!/usr/bin/env python3
"""Stand-in for the Alipay open-platform gateway (openapi.alipay.com/gateway.do) that the Aop.Api client
stand-in (stubs/Alipay, AopSdk.dll) posts to. It listens on 127.0.0.1 only; the till finds it through the
AlipayServerUrl setting (Pos_Touch.exe.config), e.g. http://127.0.0.1:8091/gateway.do.

    python3 stubs/Alipay/gateway.py 8091 build/alipay-gateway.json

It keeps its orders and buyers in the JSON file and answers alipay.trade.pay / query / cancel / refund from the
request and that state:
  - a payment code (auth_code) is 16-24 digits starting 25..30 and can be used once (else
    ACQ.PAYMENT_AUTH_CODE_INVALID); the buyer is the code's last 4 digits, each buyer starts with 5000.00
    (ACQ.BUYER_BALANCE_NOT_ENOUGH above that);
  - an out_trade_no already paid gives ACQ.TRADE_HAS_SUCCESS;
  - 1000.00 or more waits for the buyer's password (10003, WAIT_BUYER_PAY); the next query finds it paid;
  - a refund needs a paid order and may not exceed what is left of it (ACQ.REFUND_AMT_NOT_EQUAL_TOTAL);
  - a cancel closes a waiting order or refunds a paid one.
"""
import json, os, re, sys, threading, time, urllib.parse
from decimal import Decimal, InvalidOperation
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

port, path = int(sys.argv[1]), sys.argv[2]
lock = threading.Lock()
state = json.load(open(path, encoding="utf-8")) if os.path.exists(path) else {"orders": {}, "buyers": {}, "codes": []}


def save():
    with open(path, "w", encoding="utf-8") as f:
        json.dump(state, f, ensure_ascii=False, indent=1)


def fail(sub_code, sub_msg, **extra):
    return dict(code="40004", msg="Business Failed", sub_code=sub_code, sub_msg=sub_msg, **extra)


def ok(**extra):
    return dict(code="10000", msg="Success", **extra)


def money(text):
    try:
        value = Decimal(str(text))
    except InvalidOperation:
        return None
    return value if value > 0 and value == value.quantize(Decimal("0.01")) else None


def find(biz):
    for no, order in state["orders"].items():
        if no == biz.get("out_trade_no") or order["trade_no"] == biz.get("trade_no"):
            return order
    return None


def pay(biz):
    no, code, amount = biz.get("out_trade_no", ""), biz.get("auth_code", ""), money(biz.get("total_amount"))
    if not no or amount is None:
        return fail("ACQ.INVALID_PARAMETER", "参数无效")
    order = state["orders"].get(no)
    if order and order["status"] in ("TRADE_SUCCESS", "TRADE_FINISHED"):
        return fail("ACQ.TRADE_HAS_SUCCESS", "交易已被支付", out_trade_no=no, trade_no=order["trade_no"])
    if order:
        return fail("ACQ.TRADE_HAS_CLOSE" if order["status"] == "TRADE_CLOSED" else "ACQ.CONTEXT_INCONSISTENT", "交易已存在", out_trade_no=no)
    if not re.fullmatch(r"(2[5-9]|30)\d{14,22}", code) or code in state["codes"]:
        return fail("ACQ.PAYMENT_AUTH_CODE_INVALID", "支付失败，获取顾客账户信息失败", out_trade_no=no)
    buyer = code[-4:]
    balance = Decimal(state["buyers"].get(buyer, "5000.00"))
    if amount > balance:
        return fail("ACQ.BUYER_BALANCE_NOT_ENOUGH", "买家余额不足", out_trade_no=no)
    state["codes"].append(code)
    trade_no = time.strftime("%Y%m%d") + "2200%08d" % (len(state["orders"]) + 1)
    waiting = amount >= 1000
    state["orders"][no] = order = dict(trade_no=trade_no, buyer=buyer, amount=str(amount), refunded="0.00",
                                       status="WAIT_BUYER_PAY" if waiting else "TRADE_SUCCESS")
    if waiting:
        return dict(code="10003", msg="Waiting Payment", out_trade_no=no, trade_no=trade_no)
    state["buyers"][buyer] = str(balance - amount)
    return ok(out_trade_no=no, trade_no=trade_no, total_amount=str(amount))


def query(biz):
    order = find(biz)
    if order is None:
        return fail("ACQ.TRADE_NOT_EXIST", "交易不存在")
    no = next(k for k, v in state["orders"].items() if v is order)
    if order["status"] == "WAIT_BUYER_PAY":  # the buyer has entered the password meanwhile
        balance = Decimal(state["buyers"].get(order["buyer"], "5000.00"))
        if Decimal(order["amount"]) > balance:
            order["status"] = "TRADE_CLOSED"
        else:
            state["buyers"][order["buyer"]] = str(balance - Decimal(order["amount"]))
            order["status"] = "TRADE_SUCCESS"
    return ok(out_trade_no=no, trade_no=order["trade_no"], trade_status=order["status"], total_amount=order["amount"])


def give_back(order, amount):
    balance = Decimal(state["buyers"].get(order["buyer"], "5000.00"))
    state["buyers"][order["buyer"]] = str(balance + amount)
    order["refunded"] = str(Decimal(order["refunded"]) + amount)


def cancel(biz):
    order = find(biz)
    if order is None:
        return fail("ACQ.TRADE_NOT_EXIST", "交易不存在", retry_flag="N")
    action = "close"
    if order["status"] == "TRADE_SUCCESS":
        give_back(order, Decimal(order["amount"]) - Decimal(order["refunded"]))
        action = "refund"
    order["status"] = "TRADE_CLOSED"
    return ok(out_trade_no=biz.get("out_trade_no", ""), trade_no=order["trade_no"], retry_flag="N", action=action)


def refund(biz):
    order, amount = find(biz), money(biz.get("refund_amount"))
    if order is None:
        return fail("ACQ.TRADE_NOT_EXIST", "交易不存在")
    if amount is None:
        return fail("ACQ.INVALID_PARAMETER", "参数无效")
    if order["status"] != "TRADE_SUCCESS":
        return fail("ACQ.TRADE_STATUS_ERROR", "交易状态不合法")
    left = Decimal(order["amount"]) - Decimal(order["refunded"])
    if amount > left:
        return fail("ACQ.REFUND_AMT_NOT_EQUAL_TOTAL", "退款金额超限")
    give_back(order, amount)
    if amount == left:
        order["status"] = "TRADE_CLOSED"
    return ok(out_trade_no=biz.get("out_trade_no", ""), trade_no=order["trade_no"], refund_fee=str(amount), fund_change="Y")


METHODS = {"alipay.trade.pay": pay, "alipay.trade.query": query, "alipay.trade.cancel": cancel, "alipay.trade.refund": refund}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        method = form.get("method", "")
        with lock:
            if not form.get("app_id"):
                answer = dict(code="40001", msg="Missing Required Arguments", sub_code="isv.missing-app-id")
            elif method not in METHODS:
                answer = dict(code="40002", msg="Invalid Arguments", sub_code="isv.invalid-method")
            else:
                try:
                    biz = json.loads(form.get("biz_content") or "{}")
                except ValueError:
                    biz = None
                answer = METHODS[method](biz) if isinstance(biz, dict) else fail("ACQ.INVALID_PARAMETER", "参数无效")
                save()
        data = json.dumps({method.replace(".", "_") + "_response": answer, "sign": ""}, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


print("Alipay gateway stand-in on http://127.0.0.1:%d/gateway.do, state in %s" % (port, path), flush=True)
ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
