-- Stand-in seed (not real data): the version rows and one user (admin / 123).
INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('SerVer', 'v7.6');
INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('SerEdition', 'FZNetII64');
INSERT INTO Belrator_User (LoginID, LoginCode, LoginName, FullName, PassWord, SysType, TypeID_, Deleted, IsStop) VALUES ('00000', '001', 'admin', N'管理员', '123', '1', '00000', 0, 0)
