-- Stand-in seed (not real data): one account set.
INSERT INTO Belrator_ZT (ZTCode, ZTName, EditionName, SqlDatatBase, State, Virtual) VALUES ('001', N'演示账套', 'FZNetII64', 'Demo001', '0', '')
