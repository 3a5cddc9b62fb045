-- The tables and views that the screens' queries read and write. Run after
-- stubs/postgres-compat.sql; safe to run again.
SET search_path = dbo, public;

CREATE TABLE IF NOT EXISTS AccountMaster (codeNo text PRIMARY KEY, Name text, type text, LastYearBalance numeric);
CREATE TABLE IF NOT EXISTS CompanyFirstDetail (code text, Address_1 text, Address_2 text, city text);
CREATE TABLE IF NOT EXISTS Ledger (ACC text, Ac2 text, Date date, R int, VR text, AmountDebit numeric, AmountCredit numeric);
CREATE TABLE IF NOT EXISTS trading1 (id int, Description text, expences text, revenue text, stocks text, show text);
CREATE TABLE IF NOT EXISTS Stock (StockACC text PRIMARY KEY, name text, unit text, Size text, Weight text, Packing text, PackingUnit text);
CREATE TABLE IF NOT EXISTS DocketMaster (FD text PRIMARY KEY, Date date, ODate date, OrderDesc text, Party_Code text, RefNum text);
CREATE TABLE IF NOT EXISTS Docket (sno int PRIMARY KEY, FD text, ProdCode text, ProdDesc text, Qty numeric, Balance numeric, unit text, Amount numeric, Rate numeric);
CREATE TABLE IF NOT EXISTS Planned (DocketID text, ProdID text, Quantity numeric);
CREATE TABLE IF NOT EXISTS DeleiveryChalanMaster (AdviceNo text PRIMARY KEY, FD text, Date date, address text);
CREATE TABLE IF NOT EXISTS DeleiveryChalan (AdviceNo text, sno int, descrip text, Qty numeric);
CREATE TABLE IF NOT EXISTS returnVoucher (sno int, qty numeric);
CREATE TABLE IF NOT EXISTS Sales (vnum text, Date date, sno int, DEBIT text, CREDIT text, Quantity numeric, Pieces numeric, price numeric, STX numeric, addSTX numeric, Amount numeric, Rate numeric);
CREATE TABLE IF NOT EXISTS Purchase (Date date, INV text, DebitAccount text, CreditAccount text, Rate numeric, Qty numeric, Pieces numeric, Price numeric, Amount numeric, RateStx numeric, Stx numeric, AddStxRate numeric, ExciseDuty numeric, IE text);
CREATE TABLE IF NOT EXISTS RequisitionSlipMaster (RqNo text PRIMARY KEY, DocketNo text);
CREATE TABLE IF NOT EXISTS IssueSlipMaster (IssueSlipNumber text PRIMARY KEY, RqNo text, Date date);
CREATE TABLE IF NOT EXISTS IssueSlip (IssueSlipNumber text, ItemCode text, Quantity numeric);
CREATE TABLE IF NOT EXISTS inventory (codeno text, Date date, Qty numeric, DocketNo text);
CREATE TABLE IF NOT EXISTS Deductions (ID serial PRIMARY KEY, VoucherID int, ACC text, Amount numeric);
CREATE TABLE IF NOT EXISTS PaymentDeductions (ID serial PRIMARY KEY, VoucherID int, ACC text, Amount numeric);

-- The ledger's totals by the first three characters of ACC and by whole ACC.
CREATE OR REPLACE VIEW BalanceSheet AS
	SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS AmountDebit, SUM(AmountCredit) AS AmountCredit FROM Ledger GROUP BY SUBSTRING(ACC, 1, 3)
	UNION
	SELECT ACC, SUM(AmountDebit), SUM(AmountCredit) FROM Ledger GROUP BY ACC;

-- A docket's planned products.
CREATE OR REPLACE VIEW TView AS
	SELECT DocketID, ProdID, Quantity FROM Planned;
