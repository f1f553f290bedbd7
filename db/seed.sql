-- First rows of the CRM: the permission catalogue, the top menu, the first administrator (admin / admin).

insert into qp_crm_ResponQx (Name,quanbu,xinzeng,chakan,xiguai,shanchu,daochu,shenpi,shouquan,chaxun,paixu) values
(N'我的权限','kkkk1a','kkkk1b','kkkk1c','kkkk1d','kkkk1e','0','0','0','0',1),
(N'修改密码','kkkk2a','kkkk2b','kkkk2c','kkkk2d','kkkk2e','0','0','0','0',2),
(N'客户查重','aaaa1a','aaaa1b','aaaa1c','aaaa1d','aaaa1e','0','0','0','0',3),
(N'客户资料','aaaa2a','aaaa2b','aaaa2c','aaaa2d','aaaa2e','0','0','0','0',4),
(N'客户关系','aaaa3a','aaaa3b','aaaa3c','aaaa3d','aaaa3e','0','0','0','0',5),
(N'客户报告','aaaa6a','aaaa6b','aaaa6c','aaaa6d','aaaa6e','0','0','0','0',6),
(N'客户回收站','aaaa7a','aaaa7b','aaaa7c','aaaa7d','aaaa7e','0','0','0','0',7),
(N'客户监控','aaaa8a','aaaa8b','aaaa8c','aaaa8d','aaaa8e','0','0','0','0',8),
(N'待办事宜','bbbb1a','bbbb1b','bbbb1c','bbbb1d','bbbb1e','0','0','0','0',9),
(N'交往记录','bbbb2a','bbbb2b','bbbb2c','bbbb2d','bbbb2e','0','0','0','0',10),
(N'销售机会','bbbb3a','bbbb3b','bbbb3c','bbbb3d','bbbb3e','0','0','0','0',11),
(N'报价记录','bbbb4a','bbbb4b','bbbb4c','bbbb4d','bbbb4e','0','0','0','0',12),
(N'竞争对手','bbbb5a','bbbb5b','bbbb5c','bbbb5d','bbbb5e','0','0','0','0',13),
(N'销售费用','bbbb6a','bbbb6b','bbbb6c','bbbb6d','bbbb6e','0','0','0','0',14),
(N'待办事宜监控','bbbb7a','bbbb7b','bbbb7c','bbbb7d','bbbb7e','0','0','0','0',15),
(N'交往记录监控','bbbb8a','bbbb8b','bbbb8c','bbbb8d','bbbb8e','0','0','0','0',16),
(N'报价监控','bbbb9a','bbbb9b','bbbb9c','bbbb9d','bbbb9e','0','0','0','0',17),
(N'合同订单','cccc1a','cccc1b','cccc1c','cccc1d','cccc1e','0','0','0','0',18),
(N'合同明细','cccc2a','cccc2b','cccc2c','cccc2d','cccc2e','0','0','0','0',19),
(N'交付计划','cccc3a','cccc3b','cccc3c','cccc3d','cccc3e','0','0','0','0',20),
(N'回款计划','cccc4a','cccc4b','cccc4c','cccc4d','cccc4e','0','0','0','0',21),
(N'回款记录','cccc5a','cccc5b','cccc5c','cccc5d','cccc5e','0','0','0','0',22),
(N'开票记录','cccc6a','cccc6b','cccc6c','cccc6d','cccc6e','0','0','0','0',23),
(N'出库单','cccc7a','cccc7b','cccc7c','cccc7d','cccc7e','0','0','0','0',24),
(N'合同监控','cccc8a','cccc8b','cccc8c','cccc8d','cccc8e','0','0','0','0',25),
(N'合同明细监控','cccc9a','cccc9b','cccc9c','cccc9d','cccc9e','0','0','0','0',26),
(N'客服控制台','dddd1a','dddd1b','dddd1c','dddd1d','dddd1e','0','0','0','0',27),
(N'常见问题','dddd2a','dddd2b','dddd2c','dddd2d','dddd2e','0','0','0','0',28),
(N'客户投诉','dddd3a','dddd3b','dddd3c','dddd3d','dddd3e','0','0','0','0',29),
(N'客户服务','dddd4a','dddd4b','dddd4c','dddd4d','dddd4e','0','0','0','0',30),
(N'服务显示方案','dddd5a','dddd5b','dddd5c','dddd5d','dddd5e','0','0','0','0',31),
(N'采购单','eeee1a','eeee1b','eeee1c','eeee1d','eeee1e','0','0','0','0',32),
(N'采购明细','eeee2a','eeee2b','eeee2c','eeee2d','eeee2e','0','0','0','0',33),
(N'采购交付','eeee3a','eeee3b','eeee3c','eeee3d','eeee3e','0','0','0','0',34),
(N'付款计划','eeee4a','eeee4b','eeee4c','eeee4d','eeee4e','0','0','0','0',35),
(N'付款记录','eeee5a','eeee5b','eeee5c','eeee5d','eeee5e','0','0','0','0',36),
(N'收票记录','eeee6a','eeee6b','eeee6c','eeee6d','eeee6e','0','0','0','0',37),
(N'采购入库','eeee7a','eeee7b','eeee7c','eeee7d','eeee7e','0','0','0','0',38),
(N'库存查询','ffff1a','ffff1b','ffff1c','ffff1d','ffff1e','0','0','0','0',39),
(N'入库单','ffff2a','ffff2b','ffff2c','ffff2d','ffff2e','0','0','0','0',40),
(N'出库单','ffff3a','ffff3b','ffff3c','ffff3d','ffff3e','0','0','0','0',41),
(N'库存盘点','ffff4a','ffff4b','ffff4c','ffff4d','ffff4e','0','0','0','0',42),
(N'库存调拨','ffff5a','ffff5b','ffff5c','ffff5d','ffff5e','0','0','0','0',43),
(N'库存报损','ffff6a','ffff6b','ffff6c','ffff6d','ffff6e','0','0','0','0',44),
(N'库存报溢','ffff7a','ffff7b','ffff7c','ffff7d','ffff7e','0','0','0','0',45),
(N'库房管理','ffff8a','ffff8b','ffff8c','ffff8d','ffff8e','0','0','0','0',46),
(N'期初库存','ffff9a','ffff9b','ffff9c','ffff9d','ffff9e','0','0','0','0',47),
(N'直接入库','ffffaa','ffffab','ffffac','ffffad','ffffae','0','0','0','0',48),
(N'直接出库','ffffba','ffffbb','ffffbc','ffffbd','ffffbe','0','0','0','0',49),
(N'供应商资料','hhhh1a','hhhh1b','hhhh1c','hhhh1d','hhhh1e','0','0','0','0',50),
(N'供应商联系人','hhhh2a','hhhh2b','hhhh2c','hhhh2d','hhhh2e','0','0','0','0',51),
(N'报销单','iiii1a','iiii1b','iiii1c','iiii1d','iiii1e','0','0','0','0',52),
(N'应收款','iiii2a','iiii2b','iiii2c','iiii2d','iiii2e','0','0','0','0',53),
(N'收款发票','iiii5a','iiii5b','iiii5c','iiii5d','iiii5e','0','0','0','0',54),
(N'付款发票','iiii6a','iiii6b','iiii6c','iiii6d','iiii6e','0','0','0','0',55),
(N'广告管理','jjjj1a','jjjj1b','jjjj1c','jjjj1d','jjjj1e','0','0','0','0',56),
(N'市场活动','jjjj2a','jjjj2b','jjjj2c','jjjj2d','jjjj2e','0','0','0','0',57),
(N'印刷品','jjjj3aa','jjjj3ab','jjjj3ac','jjjj3ad','jjjj3ae','0','0','0','0',58),
(N'印刷品领用','jjjj3ba','jjjj3bb','jjjj3bc','jjjj3bd','jjjj3be','0','0','0','0',59),
(N'礼品','jjjj4aa','jjjj4ab','jjjj4ac','jjjj4ad','jjjj4ae','0','0','0','0',60),
(N'礼品领用','jjjj4ba','jjjj4bb','jjjj4bc','jjjj4bd','jjjj4be','0','0','0','0',61),
(N'客户分析','gggg1a','gggg1b','gggg1c','gggg1d','gggg1e','0','0','0','0',62),
(N'跟踪分析','gggg2a','gggg2b','gggg2c','gggg2d','gggg2e','0','0','0','0',63),
(N'合同分析','gggg3a','gggg3b','gggg3c','gggg3d','gggg3e','0','0','0','0',64),
(N'采购分析','gggg4a','gggg4b','gggg4c','gggg4d','gggg4e','0','0','0','0',65),
(N'库存分析','gggg5a','gggg5b','gggg5c','gggg5d','gggg5e','0','0','0','0',66),
(N'费用分析','gggg6a','gggg6b','gggg6c','gggg6d','gggg6e','0','0','0','0',67),
(N'市场分析','gggg7a','gggg7b','gggg7c','gggg7d','gggg7e','0','0','0','0',68),
(N'售后分析','gggg8a','gggg8b','gggg8c','gggg8d','gggg8e','0','0','0','0',69),
(N'部门管理','llll1a','llll1b','llll1c','llll1d','llll1e','0','0','0','0',70),
(N'角色管理','llll2a','llll2b','llll2c','llll2d','llll2e','0','0','0','0',71),
(N'用户管理','llll3a','llll3b','llll3c','llll3d','llll3e','0','0','0','0',72),
(N'职位管理','llll4a','llll4b','llll4c','llll4d','llll4e','0','0','0','0',73),
(N'系统日志','llll5a','llll5b','llll5c','llll5d','llll5e','0','0','0','0',74),
(N'产品管理','llll6a','llll6b','llll6c','llll6d','llll6e','0','0','0','0',75),
(N'监控设置','llll7a','llll7b','llll7c','llll7d','llll7e','0','0','0','0',76),
(N'数据字典','llll8a','llll8b','llll8c','llll8d','llll8e','0','0','0','0',77),
(N'地区管理','llll9a','llll9b','llll9c','llll9d','llll9e','0','0','0','0',78),
(N'短信管理','iiii9a','iiii9b','iiii9c','iiii9d','iiii9e','0','0','0','0',79),
(N'客户联系人','aaaa4a','aaaa4b','aaaa4c','aaaa4d','aaaa4e','0','0','0','0',80),
(N'客户关怀','aaaa5a','aaaa5b','aaaa5c','aaaa5d','aaaa5e','0','0','0','0',81),
(N'采购审核权限','ffff5ac','ffff5ad','ffff5ba','ffff5ca','ffff5da','ffff5ga','ffff5ha','0','0',82)
GO
insert into qp_crm_url (urlname,url,pic,paixu) values
(N'我的桌面','Desk.aspx','desk.gif',1),
(N'客户管理','Customer.aspx','customer.gif',2),
(N'客户跟踪','Gengzong.aspx','gengzong.gif',3),
(N'合同订单','Hetong.aspx','hetong.gif',4),
(N'客户服务','Fuwu.aspx','fuwu.gif',5),
(N'采购管理','Caigou.aspx','caigou.gif',6),
(N'库存管理','Kucun.aspx','kucun.gif',7),
(N'供应商','Gongying.aspx','gongying.gif',8),
(N'财务管理','Caiwu.aspx','caiwu.gif',9),
(N'市场管理','Shichang.aspx','shichang.gif',10),
(N'统计分析','Fenxi.aspx','fenxi.gif',11),
(N'系统管理','System.aspx','system.gif',12)
GO
insert into qp_crm_Respon (name,remark,Perstr) values (N'系统管理员',N'拥有全部权限','|kkkk1a|kkkk1b|kkkk1c|kkkk1d|kkkk1e|kkkk2a|kkkk2b|kkkk2c|kkkk2d|kkkk2e|aaaa1a|aaaa1b|aaaa1c|aaaa1d|aaaa1e|aaaa2a|aaaa2b|aaaa2c|aaaa2d|aaaa2e|aaaa3a|aaaa3b|aaaa3c|aaaa3d|aaaa3e|aaaa6a|aaaa6b|aaaa6c|aaaa6d|aaaa6e|aaaa7a|aaaa7b|aaaa7c|aaaa7d|aaaa7e|aaaa8a|aaaa8b|aaaa8c|aaaa8d|aaaa8e|bbbb1a|bbbb1b|bbbb1c|bbbb1d|bbbb1e|bbbb2a|bbbb2b|bbbb2c|bbbb2d|bbbb2e|bbbb3a|bbbb3b|bbbb3c|bbbb3d|bbbb3e|bbbb4a|bbbb4b|bbbb4c|bbbb4d|bbbb4e|bbbb5a|bbbb5b|bbbb5c|bbbb5d|bbbb5e|bbbb6a|bbbb6b|bbbb6c|bbbb6d|bbbb6e|bbbb7a|bbbb7b|bbbb7c|bbbb7d|bbbb7e|bbbb8a|bbbb8b|bbbb8c|bbbb8d|bbbb8e|bbbb9a|bbbb9b|bbbb9c|bbbb9d|bbbb9e|cccc1a|cccc1b|cccc1c|cccc1d|cccc1e|cccc2a|cccc2b|cccc2c|cccc2d|cccc2e|cccc3a|cccc3b|cccc3c|cccc3d|cccc3e|cccc4a|cccc4b|cccc4c|cccc4d|cccc4e|cccc5a|cccc5b|cccc5c|cccc5d|cccc5e|cccc6a|cccc6b|cccc6c|cccc6d|cccc6e|cccc7a|cccc7b|cccc7c|cccc7d|cccc7e|cccc8a|cccc8b|cccc8c|cccc8d|cccc8e|cccc9a|cccc9b|cccc9c|cccc9d|cccc9e|dddd1a|dddd1b|dddd1c|dddd1d|dddd1e|dddd2a|dddd2b|dddd2c|dddd2d|dddd2e|dddd3a|dddd3b|dddd3c|dddd3d|dddd3e|dddd4a|dddd4b|dddd4c|dddd4d|dddd4e|dddd5a|dddd5b|dddd5c|dddd5d|dddd5e|eeee1a|eeee1b|eeee1c|eeee1d|eeee1e|eeee2a|eeee2b|eeee2c|eeee2d|eeee2e|eeee3a|eeee3b|eeee3c|eeee3d|eeee3e|eeee4a|eeee4b|eeee4c|eeee4d|eeee4e|eeee5a|eeee5b|eeee5c|eeee5d|eeee5e|eeee6a|eeee6b|eeee6c|eeee6d|eeee6e|eeee7a|eeee7b|eeee7c|eeee7d|eeee7e|ffff1a|ffff1b|ffff1c|ffff1d|ffff1e|ffff2a|ffff2b|ffff2c|ffff2d|ffff2e|ffff3a|ffff3b|ffff3c|ffff3d|ffff3e|ffff4a|ffff4b|ffff4c|ffff4d|ffff4e|ffff5a|ffff5b|ffff5c|ffff5d|ffff5e|ffff6a|ffff6b|ffff6c|ffff6d|ffff6e|ffff7a|ffff7b|ffff7c|ffff7d|ffff7e|ffff8a|ffff8b|ffff8c|ffff8d|ffff8e|ffff9a|ffff9b|ffff9c|ffff9d|ffff9e|ffffaa|ffffab|ffffac|ffffad|ffffae|ffffba|ffffbb|ffffbc|ffffbd|ffffbe|hhhh1a|hhhh1b|hhhh1c|hhhh1d|hhhh1e|hhhh2a|hhhh2b|hhhh2c|hhhh2d|hhhh2e|iiii1a|iiii1b|iiii1c|iiii1d|iiii1e|iiii2a|iiii2b|iiii2c|iiii2d|iiii2e|iiii5a|iiii5b|iiii5c|iiii5d|iiii5e|iiii6a|iiii6b|iiii6c|iiii6d|iiii6e|jjjj1a|jjjj1b|jjjj1c|jjjj1d|jjjj1e|jjjj2a|jjjj2b|jjjj2c|jjjj2d|jjjj2e|jjjj3aa|jjjj3ab|jjjj3ac|jjjj3ad|jjjj3ae|jjjj3ba|jjjj3bb|jjjj3bc|jjjj3bd|jjjj3be|jjjj4aa|jjjj4ab|jjjj4ac|jjjj4ad|jjjj4ae|jjjj4ba|jjjj4bb|jjjj4bc|jjjj4bd|jjjj4be|gggg1a|gggg1b|gggg1c|gggg1d|gggg1e|gggg2a|gggg2b|gggg2c|gggg2d|gggg2e|gggg3a|gggg3b|gggg3c|gggg3d|gggg3e|gggg4a|gggg4b|gggg4c|gggg4d|gggg4e|gggg5a|gggg5b|gggg5c|gggg5d|gggg5e|gggg6a|gggg6b|gggg6c|gggg6d|gggg6e|gggg7a|gggg7b|gggg7c|gggg7d|gggg7e|gggg8a|gggg8b|gggg8c|gggg8d|gggg8e|llll1a|llll1b|llll1c|llll1d|llll1e|llll2a|llll2b|llll2c|llll2d|llll2e|llll3a|llll3b|llll3c|llll3d|llll3e|llll4a|llll4b|llll4c|llll4d|llll4e|llll5a|llll5b|llll5c|llll5d|llll5e|llll6a|llll6b|llll6c|llll6d|llll6e|llll7a|llll7b|llll7c|llll7d|llll7e|llll8a|llll8b|llll8c|llll8d|llll8e|llll9a|llll9b|llll9c|llll9d|llll9e|iiii9a|iiii9b|iiii9c|iiii9d|iiii9e|aaaa4a|aaaa4b|aaaa4c|aaaa4d|aaaa4e|aaaa5a|aaaa5b|aaaa5c|aaaa5d|aaaa5e|ffff5ac|ffff5ad|ffff5ba|ffff5ca|ffff5da|ffff5ga|ffff5ha')
GO
insert into qp_crm_PostName (Name,remark) values (N'总经理','')
GO
insert into qp_crm_UnitName (Name,remark,ParentNodesID,LineW,QxString) values (N'总部','',0,'|-','aaaaa')
GO
insert into qp_crm_username (Username,Password,Realname,UnitId,ResponId,PostId,Email,ShouJi,Iflogin,Sex,Remark,settime,ResponQx,lasttime,Sid)
values ('admin','21232F297A57A5A743894A0E4A801FC3',N'管理员',1,1,1,'','',1,N'男','',getdate(),'|kkkk1a|kkkk1b|kkkk1c|kkkk1d|kkkk1e|kkkk2a|kkkk2b|kkkk2c|kkkk2d|kkkk2e|aaaa1a|aaaa1b|aaaa1c|aaaa1d|aaaa1e|aaaa2a|aaaa2b|aaaa2c|aaaa2d|aaaa2e|aaaa3a|aaaa3b|aaaa3c|aaaa3d|aaaa3e|aaaa6a|aaaa6b|aaaa6c|aaaa6d|aaaa6e|aaaa7a|aaaa7b|aaaa7c|aaaa7d|aaaa7e|aaaa8a|aaaa8b|aaaa8c|aaaa8d|aaaa8e|bbbb1a|bbbb1b|bbbb1c|bbbb1d|bbbb1e|bbbb2a|bbbb2b|bbbb2c|bbbb2d|bbbb2e|bbbb3a|bbbb3b|bbbb3c|bbbb3d|bbbb3e|bbbb4a|bbbb4b|bbbb4c|bbbb4d|bbbb4e|bbbb5a|bbbb5b|bbbb5c|bbbb5d|bbbb5e|bbbb6a|bbbb6b|bbbb6c|bbbb6d|bbbb6e|bbbb7a|bbbb7b|bbbb7c|bbbb7d|bbbb7e|bbbb8a|bbbb8b|bbbb8c|bbbb8d|bbbb8e|bbbb9a|bbbb9b|bbbb9c|bbbb9d|bbbb9e|cccc1a|cccc1b|cccc1c|cccc1d|cccc1e|cccc2a|cccc2b|cccc2c|cccc2d|cccc2e|cccc3a|cccc3b|cccc3c|cccc3d|cccc3e|cccc4a|cccc4b|cccc4c|cccc4d|cccc4e|cccc5a|cccc5b|cccc5c|cccc5d|cccc5e|cccc6a|cccc6b|cccc6c|cccc6d|cccc6e|cccc7a|cccc7b|cccc7c|cccc7d|cccc7e|cccc8a|cccc8b|cccc8c|cccc8d|cccc8e|cccc9a|cccc9b|cccc9c|cccc9d|cccc9e|dddd1a|dddd1b|dddd1c|dddd1d|dddd1e|dddd2a|dddd2b|dddd2c|dddd2d|dddd2e|dddd3a|dddd3b|dddd3c|dddd3d|dddd3e|dddd4a|dddd4b|dddd4c|dddd4d|dddd4e|dddd5a|dddd5b|dddd5c|dddd5d|dddd5e|eeee1a|eeee1b|eeee1c|eeee1d|eeee1e|eeee2a|eeee2b|eeee2c|eeee2d|eeee2e|eeee3a|eeee3b|eeee3c|eeee3d|eeee3e|eeee4a|eeee4b|eeee4c|eeee4d|eeee4e|eeee5a|eeee5b|eeee5c|eeee5d|eeee5e|eeee6a|eeee6b|eeee6c|eeee6d|eeee6e|eeee7a|eeee7b|eeee7c|eeee7d|eeee7e|ffff1a|ffff1b|ffff1c|ffff1d|ffff1e|ffff2a|ffff2b|ffff2c|ffff2d|ffff2e|ffff3a|ffff3b|ffff3c|ffff3d|ffff3e|ffff4a|ffff4b|ffff4c|ffff4d|ffff4e|ffff5a|ffff5b|ffff5c|ffff5d|ffff5e|ffff6a|ffff6b|ffff6c|ffff6d|ffff6e|ffff7a|ffff7b|ffff7c|ffff7d|ffff7e|ffff8a|ffff8b|ffff8c|ffff8d|ffff8e|ffff9a|ffff9b|ffff9c|ffff9d|ffff9e|ffffaa|ffffab|ffffac|ffffad|ffffae|ffffba|ffffbb|ffffbc|ffffbd|ffffbe|hhhh1a|hhhh1b|hhhh1c|hhhh1d|hhhh1e|hhhh2a|hhhh2b|hhhh2c|hhhh2d|hhhh2e|iiii1a|iiii1b|iiii1c|iiii1d|iiii1e|iiii2a|iiii2b|iiii2c|iiii2d|iiii2e|iiii5a|iiii5b|iiii5c|iiii5d|iiii5e|iiii6a|iiii6b|iiii6c|iiii6d|iiii6e|jjjj1a|jjjj1b|jjjj1c|jjjj1d|jjjj1e|jjjj2a|jjjj2b|jjjj2c|jjjj2d|jjjj2e|jjjj3aa|jjjj3ab|jjjj3ac|jjjj3ad|jjjj3ae|jjjj3ba|jjjj3bb|jjjj3bc|jjjj3bd|jjjj3be|jjjj4aa|jjjj4ab|jjjj4ac|jjjj4ad|jjjj4ae|jjjj4ba|jjjj4bb|jjjj4bc|jjjj4bd|jjjj4be|gggg1a|gggg1b|gggg1c|gggg1d|gggg1e|gggg2a|gggg2b|gggg2c|gggg2d|gggg2e|gggg3a|gggg3b|gggg3c|gggg3d|gggg3e|gggg4a|gggg4b|gggg4c|gggg4d|gggg4e|gggg5a|gggg5b|gggg5c|gggg5d|gggg5e|gggg6a|gggg6b|gggg6c|gggg6d|gggg6e|gggg7a|gggg7b|gggg7c|gggg7d|gggg7e|gggg8a|gggg8b|gggg8c|gggg8d|gggg8e|llll1a|llll1b|llll1c|llll1d|llll1e|llll2a|llll2b|llll2c|llll2d|llll2e|llll3a|llll3b|llll3c|llll3d|llll3e|llll4a|llll4b|llll4c|llll4d|llll4e|llll5a|llll5b|llll5c|llll5d|llll5e|llll6a|llll6b|llll6c|llll6d|llll6e|llll7a|llll7b|llll7c|llll7d|llll7e|llll8a|llll8b|llll8c|llll8d|llll8e|llll9a|llll9b|llll9c|llll9d|llll9e|iiii9a|iiii9b|iiii9c|iiii9d|iiii9e|aaaa4a|aaaa4b|aaaa4c|aaaa4d|aaaa4e|aaaa5a|aaaa5b|aaaa5c|aaaa5d|aaaa5e|ffff5ac|ffff5ad|ffff5ba|ffff5ca|ffff5da|ffff5ga|ffff5ha',getdate(),0)
GO
-- 监控设置：管理员监控他自己（采购单、采购交付、待办事宜、各监控列表和统计分析只列所监控人员的记录）
insert into qp_crm_JianKong (ZgUsername,ZgRealname,RyUsername,RyRealname) values ('admin',N'管理员','admin',N'管理员')
GO
-- 地区，数据字典各类型的选项（客户行业 type=4 按 suos 归属地区）
insert into qp_crm_Didianyi (Names,daihao,remark) values (N'华东','HD',''),(N'华北','HB',''),(N'华南','HN','')
GO
insert into qp_crm_DataFile (Name,type,suos,ifdel) values
(N'普通客户',3,0,0),(N'重点客户',3,0,0),
(N'制造业',4,1,0),(N'服务业',4,2,0),(N'贸易',4,3,0),
(N'一级',5,0,0),(N'二级',5,0,0),
(N'小型',6,0,0),(N'大型',6,0,0),
(N'电话营销',7,0,0),(N'网络推广',7,0,0),
(N'初次接触',8,0,0),(N'意向客户',8,0,0),
(N'决策人',9,0,0),(N'经办人',9,0,0),
(N'节日问候',10,0,0),(N'生日关怀',10,0,0),
(N'电话回访',11,0,0),(N'上门拜访',11,0,0),
(N'电话',12,0,0),(N'面谈',12,0,0),
(N'老客户介绍',13,0,0),(N'展会',13,0,0),
(N'初步洽谈',14,0,0),(N'需求确定',14,0,0),
(N'强',15,0,0),(N'弱',15,0,0),
(N'差旅费',16,0,0),(N'招待费',16,0,0),
(N'销售合同',17,0,0),(N'服务合同',17,0,0),
(N'预付款',18,0,0),(N'尾款',18,0,0),
(N'增值税专用发票',19,0,0),(N'普通发票',19,0,0),
(N'产品问题',20,0,0),(N'使用问题',20,0,0),
(N'质量投诉',21,0,0),(N'服务投诉',21,0,0),
(N'咨询',23,0,0),(N'报修',23,0,0),
(N'电话',24,0,0),(N'上门',24,0,0),
(N'促销活动',27,0,0),(N'产品发布会',27,0,0),
(N'网络广告',28,0,0),(N'平面广告',28,0,0),
(N'原材料',29,0,0),(N'设备',29,0,0),
(N'一级',30,0,0),(N'二级',30,0,0),
(N'现金',31,0,0),(N'银行转账',31,0,0),
(N'采购入库',32,0,0),(N'退货入库',32,0,0),
(N'销售出库',33,0,0),(N'领用出库',33,0,0),
(N'原材料采购',34,0,0),(N'办公用品采购',34,0,0),
(N'备孕',60,0,0),(N'怀孕',60,0,0)
GO
-- 部门的顶级权限串（Bumen_add 按顺序取下一个未用的）
insert into qp_crm_UnitNameKey (name) values ('aaaaa'),('aaaab'),('aaaac'),('aaaad'),('aaaae'),('aaaaf'),('aaaag'),('aaaah'),('aaaai'),('aaaaj'),('aaaak'),('aaaal'),('aaaam'),('aaaan'),('aaaao'),('aaaap'),('aaaaq'),('aaaar'),('aaaas'),('aaaat'),('aaaau'),('aaaav'),('aaaaw'),('aaaax'),('aaaay'),('aaaaz')
GO
-- 病种（客户资料的病种下拉，第一项为默认）
insert into qp_crm_Bing (did,Name) values (0,N'常规'),(8,N'化验'),(60,N'受孕过程')
GO
-- 库存流水帐的类型（Db.Insertlsz/Updatelsz 的 leixing）
insert into qp_crm_KuFangLSType (name) values (N'期初库存'),(N'采购入库'),(N'销售出库'),(N'直接入库'),(N'直接出库'),(N'库存盘点'),(N'采购退货'),(N'销售退货'),(N'调拨入库'),(N'调拨出库'),(N'其他出入库'),(N'库存清零'),(N'库存报损'),(N'库存报溢')
GO
-- 客服数据显示方案（一行）；市场活动负责人候选用户
insert into qp_crm_Fangan (Content) values ('1,2,3,4,5,6')
GO
insert into qp_crm_SaleUser (contentuser) values ('admin')
GO
-- 省份（qp_crm_DataFile type=70：库房、用户的省份下拉）
insert into qp_crm_DataFile (Name,type,suos,ifdel) values (N'北京',70,0,0),(N'上海',70,0,0),(N'广东',70,0,0)
GO
-- 统计分析的年月：2020-01 .. 2030-12，id 按顺序
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2020,1),(2020,2),(2020,3),(2020,4),(2020,5),(2020,6),(2020,7),(2020,8),(2020,9),(2020,10),(2020,11),(2020,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2021,1),(2021,2),(2021,3),(2021,4),(2021,5),(2021,6),(2021,7),(2021,8),(2021,9),(2021,10),(2021,11),(2021,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2022,1),(2022,2),(2022,3),(2022,4),(2022,5),(2022,6),(2022,7),(2022,8),(2022,9),(2022,10),(2022,11),(2022,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2023,1),(2023,2),(2023,3),(2023,4),(2023,5),(2023,6),(2023,7),(2023,8),(2023,9),(2023,10),(2023,11),(2023,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2024,1),(2024,2),(2024,3),(2024,4),(2024,5),(2024,6),(2024,7),(2024,8),(2024,9),(2024,10),(2024,11),(2024,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2025,1),(2025,2),(2025,3),(2025,4),(2025,5),(2025,6),(2025,7),(2025,8),(2025,9),(2025,10),(2025,11),(2025,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2026,1),(2026,2),(2026,3),(2026,4),(2026,5),(2026,6),(2026,7),(2026,8),(2026,9),(2026,10),(2026,11),(2026,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2027,1),(2027,2),(2027,3),(2027,4),(2027,5),(2027,6),(2027,7),(2027,8),(2027,9),(2027,10),(2027,11),(2027,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2028,1),(2028,2),(2028,3),(2028,4),(2028,5),(2028,6),(2028,7),(2028,8),(2028,9),(2028,10),(2028,11),(2028,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2029,1),(2029,2),(2029,3),(2029,4),(2029,5),(2029,6),(2029,7),(2029,8),(2029,9),(2029,10),(2029,11),(2029,12)
insert into qp_crm_FenxiMonth (ProYear,ProMonth) values (2030,1),(2030,2),(2030,3),(2030,4),(2030,5),(2030,6),(2030,7),(2030,8),(2030,9),(2030,10),(2030,11),(2030,12)
GO
-- 统计分析图表的颜色（id 1..144，12 色循环）
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
insert into qp_crm_Fenxi (color) values ('AFD8F8'),('F6BD0F'),('8BBA00'),('FF8E46'),('008E8E'),('D64646'),('8E468E'),('588526'),('B3AA00'),('008ED6'),('9D080D'),('A186BE')
GO
-- qp_crm_AllDataFile 的名称：type 1 客户价值评估（客户资料 JiaZhiPg 1..3），2 信用等级（XinYongDj 1..3），
-- 3 销售机会状态，4 机会可能性（Keneng 1..10），7 客户服务状态（与各录入页的取值一致）
insert into qp_crm_AllDataFile (id,type,name) values (1,1,N'正常'),(2,1,N'停机'),(3,1,N'空号'),(1,2,N'认可'),(2,2,N'一般'),(3,2,N'不认可'),(1,3,N'跟踪'),(2,3,N'成功'),(3,3,N'失败'),(4,3,N'搁置'),(5,3,N'失效'),(1,4,N'10%'),(2,4,N'20%'),(3,4,N'30%'),(4,4,N'40%'),(5,4,N'50%'),(6,4,N'60%'),(7,4,N'70%'),(8,4,N'80%'),(9,4,N'90%'),(10,4,N'100%'),(1,7,N'无需处理'),(2,7,N'未处理'),(3,7,N'处理中'),(4,7,N'处理完成')
GO
