namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 增加操作员权限时需要手动以下权限注册至如下总权限，否则无法使用：
    /// \Pos_Touch\Pos.UI.Helper\LimitHelper.cs #权限枚举位置
    /// \Pos_Touch\Pos.UI.Helper\LimitHelper_Count.cs #权限大类设置位置
    /// \Pos_Touch\Pos.UI.Helper\LimitHelper_Detail.cs #权限相关文字设置位置
    /// \Pos_Touch\Pos.UI.Helper\WhiteList.cs #作废权限设置
    /// </summary>
    public enum OperatorLimit
    {
        /// <summary>
        /// 空的权限类型，用于直接访问数字判断中
        /// </summary>
        LIMIT_NULL = -1,
        /// <summary>
        /// 是否允许查看优惠券充值和扣费成本
        /// </summary>
        LIMIT_CHECKCOSTPRICE = 166,
        #region //日结权限部分

        #region //寄存清机权限
        /// <summary>
        /// 权限[查看清机信息]
        /// </summary>
        LIMIT_NPOS_CLEANINGMACHINESEARCH = 2614,

        /// <summary>
        /// 权限[查单清机]
        /// </summary>
        LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE = 2615,

        /// <summary>
        /// 权限[清机打印]
        /// </summary>
        LIMIT_NPOS_CLEANINGMACHINE_PRINT = 2616,
        #endregion

        #region //出入款权限
        /// <summary>
        /// 权限[出款]
        /// </summary>
        [Calmebex.Enums.EnumDescription("出款")]
        LIMIT_NPOS_OUTMONEY = 2617,

        /// <summary>
        /// 权限[入款]
        /// </summary>
        [Calmebex.Enums.EnumDescription("入款")]
        LIMIT_NPOS_INMONEY = 2618,

        /// <summary>
        /// 权限[查看记录]
        /// </summary>
        LIMIT_NPOS_INOUTMONEYSEARCH = 2619,

        /// <summary>
        /// 权限[现金转换/及时兑付操作（拆单）]
        /// </summary>
        LIMIT_NPOS_CHANGENOW = 2620,
        #endregion

        #region //交班权限
        /// <summary>
        /// 权限[是否允许更正]
        /// </summary>
        LIMIT_NPOS_MAKECORRECT = 2621,

        /// <summary>
        /// 权限[整单取消]
        /// </summary>
        [Calmebex.Enums.EnumDescription("整单取消")]
        LIMIT_NPOS_ALLBILLCANCEL = 2622,

        /// <summary>
        /// 权限[查看查询上机结算数据]
        /// </summary>
        LIMIT_NPOS_BUSINESSEARCH = 2623,

        /// <summary>
        /// 权限[交班打印]
        /// </summary>
        LIMIT_NPOS_UPBILLPRINT = 2624,

        /// <summary>
        /// 权限[单项折扣]
        /// </summary>
        [Calmebex.Enums.EnumDescription("单项折扣")]
        LIMIT_NPOS_INDIVIDUALDISCOUNT = 2625,

        /// <summary>
        /// 权限[整单折让]
        /// </summary>
        [Calmebex.Enums.EnumDescription("整单折让")]
        LIMIT_NPOS_ALLBILLDISCOUNT = 2626,

        /// <summary>
        ///权限[手工改价]
        /// </summary>
        [Calmebex.Enums.EnumDescription("手工改价")]
        LIMIT_NPOS_CHANGEPRICE = 2627,

        /// <summary>
        /// 权限[是否开启方案优惠]
        /// </summary>
        LIMIT_NPOS_STOPBILL = 2628,

        /// <summary>
        /// 前台上机结算不允许跨日
        /// </summary>
        LIMIT_NPOS_ALLOWDAYACCOUNT = 2629,

        /// <summary>
        /// 权限[查询]
        /// </summary>
        LIMIT_NPOS_DAYACCOUNTSEARCH = 2630,

        /// <summary>
        /// 权限[删除]
        /// </summary>
        LIMIT_NPOS_DAYACCOUNTDEL = 2631,

        /// <summary>
        /// 权限[退货]
        /// </summary>
        [Calmebex.Enums.EnumDescription("退货")]
        LIMIT_NPOS_BACKBILL = 2632,

        /// <summary>
        /// 权限[强制未关班的收银员登出系统]
        /// </summary>
        LIMIT_NPOS_FORCELOGIN = 2633,


        #endregion

        #endregion

        #region //销售单权限部分
        /// <summary>
        /// 支付方式-现金
        /// </summary>
        LIMIT_POS_CASH = 4101,

        /// <summary>
        /// 支付方式-银行卡
        /// </summary>
        LIMIT_POS_BANKCARD = 4102,
        /// <summary>
        /// 支付方式-微信支付
        /// </summary>
        LIMIT_POS_WX_PAY = 4223,

        #region  //支付宝测试使用请勿更改
        /// <summary>
        /// 支付方式-支付宝支付
        /// </summary>
        LIMIT_POS_ZFB_PAY = 4224,
        #endregion
        /// <summary>
        /// 支付方式-聚盒
        /// </summary>
        LIMIT_POS_JFGATHERING = 4237,
        /// <summary>
        /// 支付方式-通联商云
        /// </summary>
        LIMIT_POS_TLSY_PAY = 5139,
        /// <summary>
        /// 会员卡-销售界面中是否允许查看会员卡信息;此项权限控制界面右侧汇总信息中VIP卡号,卡余额、积分、消费金额信息的可见性
        /// 且如果找零时不使用VIP卡时营业员无法更改该权限值将无法进行支付
        /// 因此为更方便前台在不允许查看营业员会员卡（卡号，积分，消费额）情况下更改支付方式，更改会员卡权限至后台
        /// </summary>
        LIMIT_POS_VIPCARD = 4103,

        /// <summary>
        /// 整单退货
        /// </summary>
        LIMIT_POS_ALLBILLRETURN = 4104,

        /// <summary>
        /// 单品退货
        /// </summary>
        LIMIT_POS_PARTBILLRETURN = 4105,

        /// <summary>
        /// 无小票退货
        /// </summary>
        LIMIT_POS_UNBILLRETURN = 4106,
        /// <summary>
        /// 会员卡
        /// </summary>
        LIMIT_POS_MAKEVIPCARD = 4120,

        /// <summary>
        /// 会员卡充值
        /// </summary>
        LIMIT_POS_VIPRECHARGE = 4121,

        /// <summary>
        /// 充值审核通过
        /// </summary>
        LIMIT_POS_VIPRECHARGEBILLPASS = 4122,
        /// <summary>
        /// poss前台手动更改销售单的营业员信息
        /// </summary>
        LIMIT_NPOS_SALEMANUPDATE = 4641,

        /// <summary>
        /// 允许前台在调价单查询界面引用单据类型
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE = 4686,

        /// <summary>
        /// 允许前台的调价单进行操作
        /// </summary>
        LIMIT_POS_ALLOTAPPLY_OPERATE = 4256,

        /// <summary>
        /// 允许前台的调价单进行审核
        /// </summary>
        LIMIT_POS_ALLOTAPPLY_APPROVE = 4257,

        /// <summary>
        /// 允许前台设置商品为赠品
        /// </summary>
        [Calmebex.Enums.EnumDescription("赠送商品")]
        LIMIT_GIVE_GOODS = 4260,

        /// <summary>
        /// 调价单单据类型
        /// </summary>
        LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_VCHTYPE = 4687,

        /// <summary>
        /// 允许前台打印调价单
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_PRINT = 4688,

        /// <summary>
        /// 允许前台删除调价单
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT = 4689,


        /// <summary>
        /// 允许前台导入和导入
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_INEXPORT = 4690,


        /// <summary>
        /// 允许前台调价单修改
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_EDIT = 4691,

        /// <summary>
        /// 允许前台调价单查看
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_QUERY = 4910,

        /// <summary>
        /// 允许前台调价单删除
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_DEL = 4693,

        /// <summary>
        /// 允许前台调价单列表中通过和拒绝
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT = 4694,

        /// <summary>
        /// 允许前台调价单列表中作废
        /// </summary>
        LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD = 4695,

        /// <summary>
        /// 审核调价单的单据类型
        /// </summary>
        LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT = 4696,

        /// <summary>
        /// 寄存
        /// </summary>
        [Calmebex.Enums.EnumDescription("寄存")]
        LIMIT_POS_DEPOSIT = 4262,

        /// <summary>
        /// 寄存取货
        /// </summary>
        [Calmebex.Enums.EnumDescription("寄存取货")]
        LIMIT_POS_DEPOSITMILKRUN = 4263,

        /// <summary>
        /// 寄存查询
        /// </summary>
        [Calmebex.Enums.EnumDescription("寄存查询")]
        LIMIT_POS_DEPOSITQUERY = 4264,

        /// <summary>
        /// 系统公告
        /// </summary>
        [Calmebex.Enums.EnumDescription("系统公告")]
        LIMIT_POS_PUBLICANNOUNCEMENT = 4261,

        /// <summary>
        /// 优惠券
        /// </summary>
        [Calmebex.Enums.EnumDescription("优惠券")]
        LIMIT_POS_COUPON = 4265,

        /// <summary>
        /// 优惠券结算
        /// </summary>
        [Calmebex.Enums.EnumDescription("优惠券结算")]
        LIMIT_POS_COUPON_SETTLEACCOUNTS = 4266,


        /// <summary>
        /// 优惠券出库
        /// </summary>
        [Calmebex.Enums.EnumDescription("优惠券出库")]
        LIMIT_POS_COUPON_SALEBILL = 5097,
        /// <summary>
        /// 优惠券退库
        /// </summary>
        [Calmebex.Enums.EnumDescription("优惠券退库")]
        LIMIT_POS_COUPON_SALEBACKBILL = 5098,
        /// <summary>
        /// 优惠券报表
        /// </summary>
        [Calmebex.Enums.EnumDescription("优惠券报表")]
        LIMIT_POS_COUPON_REPORT = 5099,

        /// <summary>
        /// 积分兑换
        /// </summary>
        [Calmebex.Enums.EnumDescription("积分转储值")]
        LIMIT_POS_JFTOSTORED = 4221,

        /// <summary>
        /// 积分兑换查询
        /// </summary>
        [Calmebex.Enums.EnumDescription("积分转储值查询")]
        LIMIT_POS_JFTOSTORED_REPORT = 4222,

        /// <summary>
        /// 切换仓库
        /// </summary>
        [Calmebex.Enums.EnumDescription("切换仓库")]
        LIMIT_POS_CHANGESTOCK = 4238,

        /// <summary>
        /// 切换客户
        /// </summary>
        [Calmebex.Enums.EnumDescription("切换客户")]
        LIMIT_POS_CHANGECUSTOMER = 4239,

        /// <summary>
        /// 删除明细商品
        /// </summary>
        [Calmebex.Enums.EnumDescription("删除明细商品")]
        LIMIT_POS_DELETEDPTYPE = 5109,

        /// <summary>
        /// 允许POS前台修改初始积分、初始消费金额
        /// </summary>
        [Calmebex.Enums.EnumDescription("允许POS前台修改初始积分、初始消费金额")]
        LIMIT_POS_MODIFYBEGINCENTMONEY = 4268,
        /// <summary>
        /// 允许POS前台进行积分调整
        /// </summary>
        [Calmebex.Enums.EnumDescription("允许POS前台进行积分调整")]
        LIMIT_POS_MAKEVIPADJUST = 4269,

        /// <summary>
        /// 自定义支付方式1
        /// </summary>
        LIMIT_POS_CUSTOM_SETTLEMENT1 = 4271,
        /// <summary>
        /// 自定义支付方式2
        /// </summary>
        LIMIT_POS_CUSTOM_SETTLEMENT2 = 4272,
        /// <summary>
        /// 允许前台查询流水丢失的订单并引用
        /// </summary>
        LIMIT_LOSEFLOWGETBILL_DELIVERYBILL = 5321,
        /// <summary>
        /// 允许前台引用积点订单
        /// </summary>
        LIMIT_ALLOW_POS_GETBILL_ADD = 5223,
        /// <summary>
        /// 允许前台拒绝引用后台推送提货单
        /// </summary>
        LIMIT_ALLOW_POS_GETBILL_GET_REFUSE = 5224,
        /// <summary>
        /// 允许前台转拆查询
        /// </summary>
        LIMIT_POS_TRANS_CHECK = 5220,
        /// <summary>
        /// 允许前台转拆新增
        /// </summary>
        LIMIT_POS_TRANS_BILL_ADD = 5221,
        /// <summary>
        /// 允许前台转拆报表查询
        /// </summary>
        LIMIT_POS_TRANS_PTYPE_REPORT = 5222,
        /// <summary>
        /// 引用提货单
        /// </summary>
        LIMIT_POS_TRANS_BILL_GET= 5225,
        /// <summary>
        /// 允许前台转拆反审
        /// </summary>
        LIMIT_POS_TRANS_BILL_BACK = 5226,
        /// <summary>
        /// 引用蓝单(提货单)
        /// </summary>
        LIMIT_POS_TRANS_BACKBILL_GET = 5227,
        /// <summary>
        /// 允许前台生成采购订单
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL = 5228,
        /// <summary>
        /// 允许前台采购订单单据审核
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_PASS = 5229,
        /// <summary>
        /// 允许前台采购订单引用
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_LOAD = 5230,
        /// <summary>
        /// 允许前台采购订单打印
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_PRINT = 5231,
        /// <summary>
        /// 允许前台采购订单导出
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_EXPORT = 5232,
        /// <summary>
        /// 允许前台采购订单导入
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_IMPORT = 5233,
        /// <summary>
        /// 允许前台采购订单编辑
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_EDIT = 5234,
        /// <summary>
        /// 允许前台采购订单查询
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_QUERY = 5235,
        /// <summary>
        /// 允许前台采购订单驳回
        /// </summary>
        LIMIT_ERP_GETGOODS_BILL_DEL = 5236,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL = 5237,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_PASS = 5238,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_LOAD = 5239,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_PRINT = 5240,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_EXPORT = 5241,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_IMPORT = 5242,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_EDIT = 5243,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_QUERY = 5244,
        /// <summary>
        /// 允许服务台生成转拆单
        /// </summary>
        LIMIT_ERP_POS_TRANS_BILL_DEL = 5245,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL = 5246,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_PASS = 5247,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_LOAD = 5248,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_PRINT = 5249,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_EXPORT = 5250,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_IMPORT = 5251,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_EDIT = 5252,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY = 5253,
        /// <summary>
        /// 允许服务台生成转换拆
        /// </summary>
        LIMIT_ERP_POS_TRANS_BACK_BILL_DEL = 5254,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL = 5255,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS = 5256,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD = 5257,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_PRINT = 5258,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_EXPORT = 5259,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_IMPORT = 5260,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_EDIT = 5261,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_QUERY = 5262,
        /// <summary>
        /// 允许服务台生成盘点单
        /// </summary>
        LIMIT_ERP_POS_TRANS_CHECK_BILL_DEL = 5263,
        /// <summary>
        /// 允许服务台查询盘点表
        /// </summary>
        LIMIT_ERP_POS_TRANS_GETCHECK_QUERY = 5264,
        /// <summary>
        /// 允许服务台导出盘点表
        /// </summary>
        LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_PRINT = 5265,
        /// <summary>
        /// 允许服务台导出盘点表
        /// </summary>
        LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_EXPORT = 5266,
        /// <summary>
        /// 商品库销统计
        /// </summary>
        LIMIT_ERP_POS_TRANS_PTYPE_QUERY = 5267,
        /// <summary>
        /// 商品库销统计
        /// </summary>
        LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT = 5268,
        /// <summary>
        /// 允许服务台导出届期表
        /// </summary>
        LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT = 5296,
        /// <summary>
        /// 库存明细账查询
        /// </summary>
        LIMIT_ERP_POS_TRANS_DETAIL_QUERY = 5270,
        /// <summary>
        /// 库存明细账查询打印
        /// </summary>
        LIMIT_ERP_POS_TRANS_DETAIL_QUERY_PRINT = 5271,
        /// <summary>
        /// 库存明细账查询导出
        /// </summary>
        LIMIT_ERP_POS_TRANS_DETAIL_QUERY_EXPORT = 5272,
        /// <summary>
        /// 商品分店分部查询
        /// </summary>
        LIMIT_POS_STOCK_PTYPE_SALE_INFO = 5273,
        /// <summary>
        /// 商品分店分部查询打印
        /// </summary>
        LIMIT_POS_STOCK_PTYPE_SALE_INFO_PRINT = 5274,
        /// <summary>
        /// 商品分店分部查询导出
        /// </summary>
        LIMIT_POS_STOCK_PTYPE_SALE_INFO_EXPORT = 5275,
        //drp未入库采购订单查询
        LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY = 5276,
        //drp未入库采购订单查询打印
        LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT = 5277,
        //drp未入库采购订单查询导出
        LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT = 5278,
        //drp未入库采购订单生成单据
        LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL = 5279,
        //允许前台流水丢失引用更改价格
        LIMIT_LOSEFLOWGETBILL_ALLOWREFRESHPRICE = 5280,
        //前台商品库存查询
        LIMIT_PTYPECOVER_QUERY = 5281,
        //前台商品库存查询打印
        LIMIT_PTYPECOVER_QUERY_PRINT = 5282,
        //前台商品库存查询导出
        LIMIT_PTYPECOVER_QUERY_EXPORT = 5283,
        //前台商品库存查询导入
        LIMIT_PTYPECOVER_QUERY_IMPORT = 5284,
        //库存统计(库存汇总)
        LIMIT_BTYPEKCOVER_QUERY = 5285,
        //库存统计(库存汇总)打印
        LIMIT_BTYPEKCOVER_QUERY_PRINT = 5286,
        //库存统计(库存汇总)导出
        LIMIT_BTYPEKCOVER_QUERY_EXPORT = 5287,
        //库存统计(库存汇总)导入
        LIMIT_BTYPEKCOVER_QUERY_IMPORT = 5288,
        //商品批号查询(带库存)
        LIMIT_BTYPEGCOVER_QUERY = 5289,
        //商品批号查询(带库存)打印
        LIMIT_BTYPEGCOVER_QUERY_PRINT = 5290,
        //商品批号查询(带库存)导出
        LIMIT_BTYPEGCOVER_QUERY_EXPORT = 5291,
        //商品批号查询(带库存)导入
        LIMIT_BTYPEGCOVER_QUERY_IMPORT = 5292,
        /// <summary>
        /// 转赠单启用货架
        /// </summary>
        LIMIT_POS_TRANS_BILL_SHOWCELL = 5355,
        #endregion


        /// <summary>
        /// 商品使用序列号【此处类型错误，与服务台并不冲突】
        /// </summary>
        LIMIT_POS_MODIFYSERIAL = 4270,

        /// <summary>
        /// 库存查询
        /// </summary>
        LIMIT_POS_STOCKQUERY = 5417,
        /// <summary>
        /// 会员卡充值时选择其他会员卡
        /// </summary>
        LIMIT_POS_OTHERCARD = 5418
    }
}
